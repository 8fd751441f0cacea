/*
 * Base for the nodes of a WPF tree in an import wizard: each node exposes a tri-state check box,
 * an expansion flag and a text colour that shows whether anything under it was renamed. It also
 * turns edits of mapped names and default values into changes of the shared Mapping. TagSettings
 * gives every node the connection, dispatcher, Details collection and delegates for images, topics
 * and the current Mapping. Edits arrive through ItemNameChanged and DefaultValueChanged, which
 * pick a Rename* method or ChangeDefaultValue by payload type. Those methods find or create topic,
 * table, attribute and domain entries and remove entries that become empty. A stored value that
 * differs from the typed one is written back through the dispatcher, and renaming flags are then
 * recomputed from the node up to the root.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using BELDERIX.IM.CH.InterlisImport.Mapper;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard
{
    /// <summary>
    /// Derives from Details, so a node can itself be the sender of a name change; ItemNameChanged
    /// uses that to refresh renaming flags. Subclasses supply GetDescription and CheckForRenamings,
    /// and may override Children.
    /// </summary>
    public abstract class WpfTreeTag : Details
    {
        #region nested types

        /// <summary>
        /// Read-only bundle of what a node needs; nodes keep it in the settings field and reach the
        /// mapping, topics, dispatcher and Details collection only through it.
        /// </summary>
        public class TagSettings
        {
            /// <summary>
            /// Every argument except includeDomains is required; a null throws
            /// ArgumentNullException with the parameter name, so the rest of the class calls the
            /// delegates and the collection without null checks.
            /// </summary>
            public TagSettings ( TBConnection connection, Dispatcher dispatcher, GetImage getImage, GetTopics getTopics, GetMapping getMapping, ObservableCollection<Details> details, bool includeDomains )
            {
                if( connection == null )
                    throw new ArgumentNullException ( "connection" );
                if( dispatcher == null )
                    throw new ArgumentNullException ( "dispatcher" );
                if( getImage == null )
                    throw new ArgumentNullException ( "getImage" );
                if( getTopics == null )
                    throw new ArgumentNullException ( "getTopics" );
                if( getMapping == null )
                    throw new ArgumentNullException ( "getMapping" );
                if( details == null )
                    throw new ArgumentNullException ( "details" );

                this.connection = connection;
                this.dispatcher = dispatcher;
                this.getImage = getImage;
                this.getTopics = getTopics;
                this.getMapping = getMapping;
                this.details = details;
                this.includeDomains = includeDomains;
            }

            public TBConnection Connection
            {
                get { return this.connection; }
            }
            public Dispatcher Dispatcher
            {
                get { return this.dispatcher; }
            }
            public GetImage GetImage
            {
                get { return this.getImage; }
            }
            public GetTopics GetTopics
            {
                get { return this.getTopics; }
            }
            public GetMapping GetMapping
            {
                get { return this.getMapping; }
            }
            public ObservableCollection<Details> Details
            {
                get { return this.details; }
            }
            public bool IncludeDomains
            {
                get { return this.includeDomains; }
            }

            /// <summary>
            /// Assigned only in the constructor and exposed without setters, so the references
            /// cannot be swapped later, although the objects they point to, such as the Details
            /// collection, can still change.
            /// </summary>
            private TBConnection connection;
            private Dispatcher dispatcher;
            private GetImage getImage;
            private GetTopics getTopics;
            private GetMapping getMapping;
            private ObservableCollection<Details> details;
            private bool includeDomains;
        }

        /// <summary>
        /// GetMapping is called again on every lookup below rather than cached, so each lookup
        /// works on whatever Mapping the delegate returns at that moment.
        /// </summary>
        public delegate BitmapSource GetImage ( string name );
        public delegate IList<ITopic> GetTopics ();
        public delegate Mapping GetMapping ();

        #endregion nested types

        protected TagSettings settings;
        /// <summary>
        /// Null marks the root; check-state propagation, IsExpanded and RecursivlyCheckForRenamings
        /// all walk upward through this field.
        /// </summary>
        protected WpfTreeTag parent;

        /// <summary>
        /// Null means not yet computed; the first read of HasRenamings fills it from
        /// CheckForRenamings.
        /// </summary>
        private bool? hasRenamings;

        /// <summary>
        /// True, false, or null when the children disagree.
        /// </summary>
        private bool? isChecked;
        private bool isExpanded;

        #region ctor

        /// <summary>
        /// default ctor
        /// </summary>
        /// <param name="settings"></param>
        protected WpfTreeTag ( TagSettings settings, WpfTreeTag parent )
        {
            // Only settings is checked; a null parent is allowed and makes this node a root.
            if( settings == null )
                throw new ArgumentNullException ( "settings" );

            this.settings = settings;
            this.parent = parent;
        }

        #endregion ctor

        /// <summary>
        /// Leaves return an empty array, so the child loops in SetIsChecked and VerifyCheckState do
        /// nothing for them. Those loops cast every child to WpfTreeTag, so an override that yields
        /// any other object type throws InvalidCastException.
        /// </summary>
        public virtual IEnumerable Children
        {
            get { return new object[] { }; }
        }


        /// <summary>
        /// Gets a description for this item.
        /// 
        /// If <paramref name="useNewMappedNames"/> is specified as true, the NewMappedName properties is used where
        /// possible else the names from the model are used.
        /// </summary>
        /// <param name="useNewMappedNames">use NewMappedName if present</param>
        /// <returns>description string</returns>
        internal abstract string GetDescription ( bool useNewMappedNames );

        /// <summary>
        /// Resets the values to the defaults.
        /// </summary>
        internal virtual void ResetValues ()
        {
            //default impl does nothing
        }

        /// <summary>
        /// Adds one or several <see cref="Details"/> instances to the Details collection
        /// of the <see cref="ViewModel"/> instance.
        /// </summary>
        internal virtual void FillCollection ()
        {
            // Empties the shared collection that every node writes into; overrides that add
            // entries start from an empty list only if they call this first.
            settings.Details.Clear ();
        }

        #region API for the View

        public bool HasRenamings
        {
            // Computed lazily on the first read and cached; later reads return the cached value
            // until the setter or RecursivlyCheckForRenamings changes it.
            get
            {
                if( !hasRenamings.HasValue )
                    hasRenamings = CheckForRenamings ();

                return hasRenamings.Value;
            }
            set
            {
                // Also notifies when nothing was cached yet, even if the value would match.
                // TextColor is notified too because its result is derived from this flag.
                if( !hasRenamings.HasValue || value != hasRenamings.Value )
                {
                    hasRenamings = value;
                    Notify ( "HasRenamings" );
                    Notify ( "TextColor" );
                }
            }
        }

        public string TextColor
        {
            get
            {
                // Black when this node or its content was renamed, gray otherwise; the setter is
                // empty, so assignments from a binding are ignored.
                if( HasRenamings )
                    return "#FF000000"; // means Color.Black

                // else
                return "#FF808080";     // means Color.Gray
            }
            set { }
        }

        /// <summary>
        /// Gets/sets the value that indicates whether this item is Checked.
        /// 
        /// This property can have 3 values: true, false and null.
        /// </summary>
        public bool? IsChecked
        {
            get { return isChecked; }
            // Assigning from the view pushes a definite value down to all descendants and
            // re-evaluates the parent chain.
            set { SetIsChecked ( value, true, true ); }
        }

        private void SetIsChecked ( bool? value, bool updateChildren, bool updateParent )
        {
            // Returning early on an unchanged value stops the recursion between parent and child
            // re-evaluation.
            if( value == this.isChecked )
                return;

            this.isChecked = value;

            // Only definite values go down, with updateParent false, so children do not
            // re-evaluate this node while it is still looping over them. A null state only ever
            // comes from mixed children and must not overwrite their choices.
            if( updateChildren && isChecked.HasValue )
            {
                foreach( WpfTreeTag child in this.Children )
                    child.SetIsChecked ( isChecked, true, false );
            }
            // The parent recomputes its state from all its children, and that recomputation in
            // turn updates its own parent, so the change climbs until a level's state stays the
            // same.
            if( updateParent && parent != null )
                parent.VerifyCheckState ();

            // Raised after children and ancestors are updated, so the bound view sees a consistent
            // tree.
            Notify ( "IsChecked" );
        }

        /// <summary>
        /// All children equal gives that value; any difference gives null. Example: true, true
        /// gives true; true, false gives null; true, null gives null. With no children, state stays
        /// null.
        /// </summary>
        private void VerifyCheckState ()
        {
            bool? state = null;
            bool first = true;
            foreach( WpfTreeTag child in this.Children )
            {
                bool? current = child.IsChecked;
                if( first )
                {
                    state = current;
                    first = false;
                }
                else if( state != current )
                {
                    state = null;
                    break;
                }
            }
            // updateChildren is false because a derived state must not be pushed back onto the
            // children it was computed from.
            SetIsChecked ( state, false, true );

        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                // Only expanding climbs upward; collapsing a node leaves its ancestors open.
                if( value != isExpanded )
                {
                    isExpanded = value;
                    Notify ( "IsExpanded" );

                    //expand all the way up to the root
                    if( this.parent != null && this.isExpanded )
                    {
                        // Sets the parent's own property, which recurses until the root or an
                        // already expanded ancestor, so an expanded node is always reachable in
                        // the view.
                        this.parent.IsExpanded = true;
                    }
                }
            }
        }

        #endregion API for the View

        #region tool methods

        /// <summary>
        /// Finds the table's geometry column and returns its type. The default column name is GEOM.
        /// A mapped label class with an explicit parent returns Label directly. Otherwise an
        /// attribute whose TopobaseName is GEOM in any case replaces the column name with its
        /// original name. Example: attribute Shape mapped to geom makes the method read the type of
        /// Shape. No matching model attribute gives None.
        /// </summary>
        protected FeatureClassType GetFeatureClassType ( TableInfo info )
        {
            string geomName = "GEOM";

            TableMapping tableMap;
            if( this.TryGetTableMap ( info, out tableMap ) )
            {
                if( tableMap.HasExplicitParent && tableMap.IsLabelFeatureClass )
                    return FeatureClassType.Label;

                // Every attribute is checked, so if several map to GEOM the last one wins.
                foreach( AttributeMapping attrMap in tableMap.Attributes )
                {
                    if( string.Equals ( "GEOM", attrMap.TopobaseName, StringComparison.OrdinalIgnoreCase ) )
                        geomName = attrMap.OriginalName;
                }
            }


            // Matched case-sensitively here, while the mapped GEOM name above is matched
            // case-insensitively.
            foreach( IAttribute attribute in info.Table.Attributes )
            {
                if( string.Equals ( geomName, attribute.Name, StringComparison.Ordinal ) )
                    return attribute.Type;
            }

            return FeatureClassType.None;
        }

        protected string GetImageName ( TableInfo table )
        {
            return GetImageName ( GetFeatureClassType ( table ) );
        }

        /// <summary>
        /// Both None and any value without its own case give Attribute.
        /// </summary>
        protected static string GetImageName ( FeatureClassType type )
        {
            switch( type )
            {
            case FeatureClassType.None:
                return "Attribute";
            case FeatureClassType.Centroid:
                return "Centroid";
            case FeatureClassType.Collection:
                return "Collection";
            case FeatureClassType.CompoundLineString:
                return "CompoundLineString";
            case FeatureClassType.CompoundPolygon:
                return "CompoundPolygon";
            case FeatureClassType.LineString:
                return "LineString";
            case FeatureClassType.Polygon:
                return "Polygon";
            case FeatureClassType.Dimension:
                return "Dimension";
            case FeatureClassType.Label:
                return "Label";
            case FeatureClassType.Point:
                return "Point";
            default:
                return "Attribute";
            }
        }

        /// <summary>
        /// Builds a dotted path from the root topic. A table-owned domain is preferred over a
        /// topic-owned one. Example: domain Color in table Building of topic Model gives
        /// Model.Building.Color. A domain with neither parent returns its bare name.
        /// </summary>
        protected string GetFullPath ( DomainInfo domain )
        {
            if( domain.ParentTable != null )
                return GetFullPath ( domain.ParentTable ) + "." + domain.Domain.Name;
            if( domain.ParentTopic != null )
                return GetFullPath ( domain.ParentTopic ) + "." + domain.Domain.Name;
            return domain.Domain.Name;
        }

        /// <summary>
        /// Uses only the parent topic and skips any parent table. Example: nested table Sub under
        /// table Main in topic T gives T.Sub.
        /// </summary>
        protected string GetFullPath ( TableInfo table )
        {
            return GetFullPath ( table.ParentTopic ) + "." + table.Table.Name;
        }

        /// <summary>
        /// Recurses through parent topics, so a sub-topic S of topic T gives T.S.
        /// </summary>
        protected string GetFullPath ( TopicInfo topic )
        {
            if( topic.Parent == null )
                return topic.Topic.Name;
            return GetFullPath ( topic.Parent ) + "." + topic.Topic.Name;
        }

        protected bool TryGetTopicMap ( TopicInfo info, out TopicMapping topicMap )
        {
            return TryGetTopicMap ( info, false, out topicMap );
        }

        /// <summary>
        /// The creating path always returns true, so the result is either the found or the newly
        /// added entry.
        /// </summary>
        protected TopicMapping GetOrCreateTopicMap ( TopicInfo info )
        {
            TopicMapping topicMap;
            TryGetTopicMap ( info, true, out topicMap );
            return topicMap;
        }

        /// <summary>
        /// The key is the topic's own name at the top level of the mapping, even for a sub-topic,
        /// so two topics with the same name resolve to the same entry.
        /// </summary>
        private bool TryGetTopicMap ( TopicInfo info, bool createIfMissing, out TopicMapping topicMap )
        {
            if( !settings.GetMapping ().TryGetValue ( info.Topic.Name, out topicMap ) )
            {
                if( !createIfMissing )
                    return false;

                // The new entry is added to the mapping at once, so later lookups for this topic
                // succeed.
                topicMap = new TopicMapping ( info.Topic.Name, null );
                settings.GetMapping ().Add ( topicMap );
            }
            return true;
        }

        protected bool TryGetTableMap ( TableInfo info, out TableMapping tableMap )
        {
            return TryGetTableMap ( info, false, out tableMap );
        }

        protected TableMapping GetOrCreateTableMap ( TableInfo info )
        {
            TableMapping tableMap;
            TryGetTableMap ( info, true, out tableMap );
            return tableMap;
        }

        /// <summary>
        /// A table is looked up under its parent topic's entry by its own name; nested tables use
        /// the same topic entry as top-level ones. With createIfMissing the topic entry is created
        /// first if needed. Without it, a missing topic or table gives false.
        /// </summary>
        private bool TryGetTableMap ( TableInfo info, bool createIfMissing, out TableMapping tableMap )
        {
            TopicMapping topicMap;
            if( TryGetTopicMap ( info.ParentTopic, createIfMissing, out topicMap ) )
            {
                if( !topicMap.TryGetValue ( info.Table.Name, out tableMap ) )
                {
                    if( !createIfMissing )
                        return false;

                    tableMap = new TableMapping ( info.Table.Name, null );
                    topicMap.Add ( tableMap );
                }

                return true;
            }

            tableMap = null;
            return false;
        }

        /// <summary>
        /// Searches all topics, sub-topics and nested tables for tables whose effective name equals
        /// topobaseName, ignoring case. The effective name is the mapped TopobaseName unless the
        /// mapping keeps the original name, otherwise the model name. Each hit is paired with its
        /// mapping, or with null if it has none. InternalRenameTable uses this for duplicate
        /// checks, and RenameTable uses it to find tables sharing a label name.
        /// </summary>
        private List<KeyValuePair<TableInfo, TableMapping>> FindTablesWithTopobaseName ( string topobaseName )
        {
            List<KeyValuePair<TableInfo, TableMapping>> result = new List<KeyValuePair<TableInfo, TableMapping>> ();
            // Explicit stacks replace recursion; popping gives a depth-first order with the most
            // recently pushed item first.
            Stack<TopicInfo> todoTopic = new Stack<TopicInfo> ();
            foreach( ITopic topic in settings.GetTopics () )
            {
                // Root topics get a null parent info, which GetFullPath relies on to stop.
                todoTopic.Push ( new TopicInfo ( null, topic ) );
            }
            Stack<TableInfo> todoTable = new Stack<TableInfo> ();
            while( todoTopic.Count != 0 )
            {
                TopicInfo topicInfo = todoTopic.Pop ();

                foreach( ITopic subTopic in topicInfo.Topic.Topics )
                {
                    todoTopic.Push ( new TopicInfo ( topicInfo, subTopic ) );
                }

                foreach( ITable table in topicInfo.Topic.Tables )
                {
                    todoTable.Push ( new TableInfo ( topicInfo, null, table ) );
                }

                // The current topic's tables, nested ones included, are fully drained before the
                // next topic is popped.
                while( todoTable.Count != 0 )
                {
                    TableInfo tableInfo = todoTable.Pop ();

                    string tableName;
                    TableMapping tableMap;
                    // Example: a mapping with TopobaseName ROAD_L and KeepOriginalName false makes
                    // ROAD_L the compared name; with KeepOriginalName true, the model name is
                    // compared.
                    if( TryGetTableMap ( tableInfo, out tableMap ) && !tableMap.KeepOriginalName )
                        tableName = tableMap.TopobaseName;
                    else
                        tableName = tableInfo.Table.Name;

                    if( string.Equals ( topobaseName, tableName, StringComparison.OrdinalIgnoreCase ) )
                    {
                        // The mapping is fetched again to pair it with the hit; a table without an
                        // entry is still reported, with null.
                        if( TryGetTableMap ( tableInfo, out tableMap ) )
                        {
                            result.Add ( new KeyValuePair<TableInfo, TableMapping> ( tableInfo, tableMap ) );
                        }
                        else
                        {
                            result.Add ( new KeyValuePair<TableInfo, TableMapping> ( tableInfo, null ) );
                        }
                    }

                    foreach( ITable nestedTable in tableInfo.Table.Tables )
                    {
                        // A nested table keeps the same topic but records the table it sits in as
                        // its parent.
                        todoTable.Push ( new TableInfo ( topicInfo, tableInfo, nestedTable ) );
                    }
                }
            }
            return result;
        }

        protected bool TryGetAttrMap ( TableInfo info, IAttribute attribute, out AttributeMapping attrMap )
        {
            return TryGetAttrMap ( info, attribute, false, out attrMap );
        }

        protected AttributeMapping GetOrCreateAttrMap ( TableInfo info, IAttribute attribute )
        {
            AttributeMapping attrMap;
            TryGetAttrMap ( info, attribute, true, out attrMap );
            return attrMap;
        }

        /// <summary>
        /// Attribute entries live under the table entry and are keyed by attribute name. On the
        /// creating path, missing topic and table entries are created along the way.
        /// </summary>
        private bool TryGetAttrMap ( TableInfo info, IAttribute attribute, bool createIfMissing, out AttributeMapping attrMap )
        {
            TableMapping tableMap;
            if( TryGetTableMap ( info, createIfMissing, out tableMap ) )
            {
                if( !tableMap.TryGetValue ( attribute.Name, out attrMap ) )
                {
                    if( !createIfMissing )
                        return false;

                    attrMap = new AttributeMapping ( attribute.Name, null );
                    tableMap.Add ( attrMap );
                }
                return true;
            }

            attrMap = null;
            return false;
        }

        protected bool TryGetDomainMap ( DomainInfo info, out DomainMapping domainMap )
        {
            return TryGetDomainMap ( info, false, out domainMap );
        }

        protected DomainMapping GetOrCreateDomainMap ( DomainInfo info )
        {
            DomainMapping domainMap;
            TryGetDomainMap ( info, true, out domainMap );
            return domainMap;
        }

        /// <summary>
        /// Picks the level from the domain's owner: ParentTable first, then ParentTopic, else the
        /// top level of the mapping. On the creating path every branch ends in true. False comes
        /// only from a missing entry or a failed parent lookup without creation.
        /// </summary>
        protected bool TryGetDomainMap ( DomainInfo info, bool createIfMissing, out DomainMapping domainMap )
        {
            if( info.ParentTable != null )
            {
                TableMapping tableMap;
                if( TryGetTableMap ( info.ParentTable, createIfMissing, out tableMap ) )
                {
                    if( !tableMap.TryGetValue ( info.Domain.Name, out domainMap ) )
                    {
                        if( !createIfMissing )
                            return false;

                        domainMap = new DomainMapping ( info.Domain.Name, null );
                        tableMap.Add ( domainMap );
                    }
                    return true;
                }
            }
            else if( info.ParentTopic != null )
            {
                TopicMapping topicMap;
                if( TryGetTopicMap ( info.ParentTopic, createIfMissing, out topicMap ) )
                {
                    if( !topicMap.TryGetValue ( info.Domain.Name, out domainMap ) )
                    {
                        if( !createIfMissing )
                            return false;

                        domainMap = new DomainMapping ( info.Domain.Name, null );
                        topicMap.Add ( domainMap );
                    }

                    return true;
                }
            }
            else
            {
                if( !settings.GetMapping ().TryGetValue ( info.Domain.Name, out domainMap ) )
                {
                    if( !createIfMissing )
                        return false;

                    domainMap = new DomainMapping ( info.Domain.Name, null );
                    settings.GetMapping ().Add ( domainMap );
                }

                return true;
            }

            // Reached only when the parent table or topic entry is missing and creation was not
            // requested.
            domainMap = null;
            return false;
        }

        /// <summary>
        /// Removes the domain entry, then removes parents that report IsNullMapping: first the
        /// table entry, then the topic entry. A table-owned domain is found through ParentTopic's
        /// name and the table's name. A top-level domain is removed without pruning.
        /// </summary>
        protected void DeleteDomainMap ( DomainInfo info )
        {
            if( info.ParentTable != null )
            {
                TopicMapping topicMapping;
                TableMapping tableMap;
                if( settings.GetMapping ().TryGetValue ( info.ParentTopic.Topic.Name, out topicMapping ) && topicMapping.TryGetValue ( info.ParentTable.Table.Name, out tableMap ) )
                {
                    tableMap.RemoveDomain ( info.Domain.Name );
                    if( tableMap.IsNullMapping )
                    {
                        topicMapping.RemoveTable ( tableMap.OriginalName );
                        if( topicMapping.IsNullMapping )
                        {
                            settings.GetMapping ().RemoveTopic ( topicMapping.OriginalName );
                        }
                    }
                }
            }
            else if( info.ParentTopic != null )
            {
                TopicMapping topicMap;
                if( settings.GetMapping ().TryGetValue ( info.ParentTopic.Topic.Name, out topicMap ) )
                {
                    topicMap.RemoveDomain ( info.Domain.Name );
                    if( topicMap.IsNullMapping )
                    {
                        settings.GetMapping ().RemoveTopic ( topicMap.OriginalName );
                    }
                }
            }
            else
            {
                settings.GetMapping ().RemoveDomain ( info.Domain.Name );
            }
        }

        /// <summary>
        /// Removes the topic's entry by name; topics sit at the top, so there is no parent to
        /// prune.
        /// </summary>
        protected void DeleteTopicMap ( TopicInfo info )
        {
            settings.GetMapping ().RemoveTopic ( info.Topic.Name );
        }

        /// <summary>
        /// Removes the table entry, then the topic entry too if it now reports IsNullMapping.
        /// </summary>
        protected void DeleteTableMap ( TableInfo info )
        {
            TopicMapping topicMap;
            if( settings.GetMapping ().TryGetValue ( info.ParentTopic.Topic.Name, out topicMap ) )
            {
                topicMap.RemoveTable ( info.Table.Name );
                if( topicMap.IsNullMapping )
                {
                    settings.GetMapping ().RemoveTopic ( topicMap.OriginalName );
                }
            }
        }

        /// <summary>
        /// Removes the attribute entry and prunes the table and topic entries in turn when each
        /// reports IsNullMapping, so the mapping holds no empty branches.
        /// </summary>
        protected void DeleteAttrMap ( TableInfo info, IAttribute attribute )
        {
            TopicMapping topicMap;
            TableMapping tableMap;
            if( settings.GetMapping ().TryGetValue ( info.ParentTopic.Topic.Name, out topicMap ) && topicMap.TryGetValue ( info.Table.Name, out tableMap ) )
            {
                tableMap.RemoveAttribute ( attribute.Name );
                if( tableMap.IsNullMapping )
                {
                    topicMap.RemoveTable ( tableMap.OriginalName );
                    if( topicMap.IsNullMapping )
                    {
                        settings.GetMapping ().RemoveTopic ( topicMap.OriginalName );
                    }
                }
            }
        }

        #region name changed handling
        /// <summary>
        /// PropertyChanged handler for Details items; any property other than NewMappedName is
        /// ignored. The payload type selects the rename, and an unknown payload throws
        /// NotImplementedException. Each rename returns the name actually stored, or null when
        /// RenameTable has passed the change to another item.
        /// </summary>
        internal protected void ItemNameChanged ( object sender, PropertyChangedEventArgs e )
        {
            if( !String.Equals ( "NewMappedName", e.PropertyName, StringComparison.Ordinal ) )
                return;

            Details detail = ( Details ) sender;
            string newName = detail.NewMappedName;

            string actualName;

            if( detail.Payload is DomainInfo )
                actualName = this.RenameDomain ( ( DomainInfo ) detail.Payload, newName );
            else if( detail.Payload is TopicInfo )
                actualName = this.RenameTopic ( ( TopicInfo ) detail.Payload, newName );
            else if( detail.Payload is TableInfo )
                actualName = this.RenameTable ( ( TableInfo ) detail.Payload, newName );
            else if( detail.Payload is KeyValuePair<TableInfo, IAttribute> )
            {
                KeyValuePair<TableInfo, IAttribute> info = ( KeyValuePair<TableInfo, IAttribute> ) detail.Payload;
                actualName = this.RenameAttribute ( info.Key, info.Value, newName );
            }
            else
                throw new NotImplementedException ();


            // A null result means the rename was forwarded, so neither a write-back nor a flag
            // refresh happens here.
            if( actualName != null )
            {
                // Example: renaming an attribute to a name another attribute of the table already
                // uses makes RenameAttribute return the old name, so the field is reset.
                // BeginInvoke defers the assignment until the current notification finishes; that
                // assignment re-enters this handler with the corrected name.
                if( !String.Equals ( newName, actualName, StringComparison.Ordinal ) )
                {
                    settings.Dispatcher.BeginInvoke ( DispatcherPriority.Normal, new System.Threading.ThreadStart ( () => detail.NewMappedName = actualName ) );
                }
                WpfTreeTag node = detail as WpfTreeTag;
                // Flags are refreshed only when the sender is itself a tree node, walking from it
                // to the root.
                if( node != null )
                    node.RecursivlyCheckForRenamings ();
            }
        }

        /// <summary>
        /// An empty name, or one equal to the model name after MappingCreator normalization
        /// (ignoring case), clears TopobaseName and deletes the entry if it then reports
        /// IsNullMapping. Any other name is stored, creating entries as needed. No duplicate check
        /// is done for domains. The return value is the name now in effect.
        /// </summary>
        protected string RenameDomain ( DomainInfo info, string newDomainName )
        {
            bool revertToOriginal = string.IsNullOrEmpty ( newDomainName );
            if( !revertToOriginal )
            {
                newDomainName = MappingCreator.GetTopobaseDomainName ( newDomainName );
                revertToOriginal = string.Equals ( info.Domain.Name, newDomainName, StringComparison.OrdinalIgnoreCase );
            }
            if( revertToOriginal )
            {
                DomainMapping domainMap;
                if( this.TryGetDomainMap ( info, out domainMap ) )
                {
                    domainMap.TopobaseName = null;
                    if( domainMap.IsNullMapping )
                    {
                        this.DeleteDomainMap ( info );
                    }
                }

                return info.Domain.Name;
            }

            this.GetOrCreateDomainMap ( info ).TopobaseName = newDomainName;

            return newDomainName;
        }

        /// <summary>
        /// Same rule as RenameDomain applied to topics: revert on empty or model-equal names,
        /// otherwise store the normalized name; no duplicate check is done.
        /// </summary>
        protected string RenameTopic ( TopicInfo info, string newTopicName )
        {
            bool revertToOriginal = string.IsNullOrEmpty ( newTopicName );
            if( !revertToOriginal )
            {
                newTopicName = MappingCreator.GetTopobaseTopicName ( newTopicName );
                revertToOriginal = string.Equals ( info.Topic.Name, newTopicName, StringComparison.OrdinalIgnoreCase );
            }
            if( revertToOriginal )
            {
                TopicMapping topicMap;
                if( this.TryGetTopicMap ( info, out topicMap ) )
                {
                    topicMap.TopobaseName = null;
                    if( topicMap.IsNullMapping )
                    {
                        this.DeleteTopicMap ( info );
                    }
                }

                return info.Topic.Name;
            }


            this.GetOrCreateTopicMap ( info ).TopobaseName = newTopicName;

            return newTopicName;
        }

        /// <summary>
        /// Keeps a compound table and its _L part table, and tables sharing a label name, named in
        /// step. topobaseName is captured before any change, so related tables are found by the
        /// names they had before this edit.
        /// </summary>
        protected string RenameTable ( TableInfo info, string newTableName )
        {
            string newName;

            string topobaseName = info.Table.Name;
            TableMapping tableMap;
            if( this.TryGetTableMap ( info, out tableMap ) )
            {
                topobaseName = tableMap.TopobaseName;
            }
            FeatureClassType fcType = this.GetFeatureClassType ( info );

            switch( fcType )
            {
            case FeatureClassType.LineString:
                // For a line table, the current name minus its last two characters is looked up in
                // the same topic (ROAD_L gives ROAD). If that table is a compound class and has a
                // Details item, the new name minus _L is queued onto it and null is returned. The
                // compound's own rename then renames this part.
                if( topobaseName.Length > 2 )
                {
                    TableInfo compoundInfo = this.FindTableWithName ( info.ParentTopic, topobaseName.Substring ( 0, topobaseName.Length - 2 ) ); // check _L
                    if( compoundInfo != null )
                    {
                        if( this.GetFeatureClassType ( compoundInfo ) == FeatureClassType.CompoundLineString ||
                            this.GetFeatureClassType ( compoundInfo ) == FeatureClassType.CompoundPolygon )
                        {
                            string newParentName = newTableName;
                            if( newParentName.Length > 2 && newParentName.EndsWith ( "_L" ) )
                                newParentName = newParentName.Substring ( 0, newParentName.Length - 2 );

                            foreach( Details otherDetails in settings.Details )
                            {
                                if( compoundInfo.CompareTo ( otherDetails.Payload as TableInfo ) == 0 )
                                {
                                    settings.Dispatcher.BeginInvoke ( DispatcherPriority.Send,
                                        new System.Threading.ThreadStart ( () => otherDetails.NewMappedName = newParentName ) );

                                    // By the time the compound's queued rename renames this part,
                                    // the compound already carries its new name. The lookup by the
                                    // part's old name then misses and the part falls through to a
                                    // plain rename.
                                    return null;
                                }
                            }
                        }
                    }
                }
                // No matching compound, or no Details item for it, gives an ordinary rename.
                return this.InternalRenameTable ( info, newTableName );
            case FeatureClassType.CompoundLineString:
            case FeatureClassType.CompoundPolygon:
                newName = this.InternalRenameTable ( info, newTableName );
                // The part is looked up by the compound's old name plus _L. Example: compound ROAD
                // renamed to STREET queues STREET_L onto the Details item of part ROAD_L. Send is
                // the highest dispatcher priority, so this runs ahead of Normal-priority
                // write-backs.
                TableInfo partTableInfo = this.FindTableWithName ( info.ParentTopic, String.Format ( "{0}_L", topobaseName ) );
                if( partTableInfo != null )
                {
                    foreach( Details otherDetails in settings.Details )
                    {
                        if( partTableInfo.CompareTo ( otherDetails.Payload as TableInfo ) == 0 )
                        {
                            settings.Dispatcher.BeginInvoke ( DispatcherPriority.Send,
                                new System.Threading.ThreadStart ( () => otherDetails.NewMappedName = String.Format ( "{0}_L", string.IsNullOrEmpty ( newName ) ? info.Table.Name : newName ) ) );

                            break;
                        }
                    }
                }
                return newName;
            case FeatureClassType.Label:
                newName = this.InternalRenameTable ( info, newTableName );
                // Every other table that shared the label's old effective name gets the same new
                // name queued onto its Details item, so labels sharing a name stay equal.
                foreach( KeyValuePair<TableInfo, TableMapping> pair in FindTablesWithTopobaseName ( topobaseName ) )
                {
                    if( !info.Equals ( pair.Key ) )
                    {
                        foreach( Details otherDetails in settings.Details )
                        {
                            if( pair.Key.CompareTo ( otherDetails.Payload as TableInfo ) == 0 )
                            {
                                settings.Dispatcher.BeginInvoke ( DispatcherPriority.Send,
                                    new System.Threading.ThreadStart ( () => otherDetails.NewMappedName = newName ) );

                                break;
                            }
                        }
                    }
                }
                return newName;
            default:
                return this.InternalRenameTable ( info, newTableName );
            }
        }

        /// <summary>
        /// Normalizes the name with flags for compound and label classes, and treats a result equal
        /// to the model name (ignoring case) as a revert. It then refuses names already used by
        /// another table. Finally it clears or stores TopobaseName and returns the name in effect.
        /// </summary>
        private string InternalRenameTable ( TableInfo info, string newTableName )
        {
            bool revertToOriginal = string.IsNullOrEmpty ( newTableName );
            if( revertToOriginal )
            {
                newTableName = info.Table.Name;
            }
            else
            {
                FeatureClassType fcType = this.GetFeatureClassType ( info );

                newTableName = MappingCreator.GetTopobaseTableName ( newTableName, fcType == FeatureClassType.CompoundPolygon || fcType == FeatureClassType.CompoundLineString, fcType == FeatureClassType.Label );
                revertToOriginal = string.Equals ( info.Table.Name, newTableName, StringComparison.OrdinalIgnoreCase );
            }

            // if a name is already in use, the name will be changed such that no duplicates occur.
            List<KeyValuePair<TableInfo, TableMapping>> tableList = FindTablesWithTopobaseName ( newTableName );
            // The check runs on reverts too: reverting to a model name that another table already
            // uses as its effective name is refused.
            if( tableList.Count != 0 ) //there exist another table already with this name
            {
                TableMapping currentTableMap;
                bool isLabelItem = TryGetTableMap ( info, out currentTableMap ) && currentTableMap.IsLabelFeatureClass;

                foreach( var otherTable in tableList )
                {
                    // The table being renamed shows up in the list when its own name is unchanged,
                    // and must not count as a conflict.
                    if( !otherTable.Key.Equals ( info ) )  // do not rename if same tableInfo
                    {
                        // Any other table blocks the name. The one exception is when both tables
                        // are mapped label classes whose ExplicitParentName values differ,
                        // ignoring case. Example: labels under parents Road and River may share a
                        // name; two labels under Road may not.
                        if( !isLabelItem || otherTable.Value == null || !otherTable.Value.IsLabelFeatureClass || !String.Equals (currentTableMap.ExplicitParentName, otherTable.Value.ExplicitParentName, StringComparison.OrdinalIgnoreCase ) ) // ok with _LAB-tables, but only, if they have different parents
                        {
                            // A refused rename keeps the current effective name: the model name
                            // when there is no entry or the original name is kept, otherwise the
                            // mapped TopobaseName.
                            if( currentTableMap == null || currentTableMap.KeepOriginalName )
                                newTableName = info.Table.Name;
                            else 
                                newTableName = currentTableMap.TopobaseName;
                            // Recomputed so that a kept name equal to the model name clears the
                            // entry instead of storing a redundant mapping.
                            revertToOriginal = string.Equals ( info.Table.Name, newTableName, StringComparison.OrdinalIgnoreCase );
                            break;// one table is enough to make this decision
                        }
                    }
                }
            }

            // A revert clears TopobaseName and removes the entry if it reports IsNullMapping.
            if( revertToOriginal )
            {
                TableMapping tableMap;
                if( this.TryGetTableMap ( info, out tableMap ) )
                {
                    tableMap.TopobaseName = null;
                    if( tableMap.IsNullMapping )
                    {
                        this.DeleteTableMap ( info );
                    }
                }
                return info.Table.Name;
            }

            this.GetOrCreateTableMap ( info ).TopobaseName = newTableName;

            return newTableName;
        }

        /// <summary>
        /// Breadth-first search through a topic's tables and nested tables, without sub-topics; the
        /// first table whose effective name matches, ignoring case, is returned, or null. Here any
        /// existing entry's TopobaseName counts, without the KeepOriginalName check used in
        /// FindTablesWithTopobaseName.
        /// </summary>
        protected TableInfo FindTableWithName ( TopicInfo topic, string name )
        {
            Queue<KeyValuePair<TableInfo, IEnumerable<ITable>>> todoTable = new Queue<KeyValuePair<TableInfo, IEnumerable<ITable>>> ();
            todoTable.Enqueue ( new KeyValuePair<TableInfo, IEnumerable<ITable>> ( null, topic.Topic.Tables ) );

            while( todoTable.Count != 0 )
            {
                // Peek reads the group's parent before Dequeue hands over its tables, so each
                // child TableInfo records the right parent.
                TableInfo parentTable = todoTable.Peek ().Key;
                foreach( ITable table in todoTable.Dequeue ().Value )
                {
                    TableInfo info = new TableInfo ( topic, parentTable, table );

                    string tableName = table.Name;
                    TableMapping tableMap;
                    if( this.TryGetTableMap ( info, out tableMap ) )
                    {
                        tableName = tableMap.TopobaseName;
                    }

                    if( string.Equals ( name, tableName, StringComparison.OrdinalIgnoreCase ) )
                        return info;

                    // Every visited table queues its own nested tables, so deeper levels are
                    // searched only after shallower ones.
                    todoTable.Enqueue ( new KeyValuePair<TableInfo, IEnumerable<ITable>> ( info, table.Tables ) );
                }
            }


            return null;
        }

        /// <summary>
        /// Normalizes the name and treats an empty or model-equal one as a revert. It then compares
        /// the result with the effective names of the table's other attributes. On a clash it
        /// returns the attribute's current effective name and leaves the mapping unchanged.
        /// Example: B is mapped to X; renaming A to X returns A's current name. Reverting A to its
        /// model name is refused likewise if another attribute already uses that name.
        /// </summary>
        protected string RenameAttribute ( TableInfo table, IAttribute attribute, string newAttributeName )
        {
            bool revertToOriginal = string.IsNullOrEmpty ( newAttributeName );
            if( !revertToOriginal )
            {
                newAttributeName = MappingCreator.GetTopobaseAttributeName ( newAttributeName );
                revertToOriginal = string.Equals ( attribute.Name, newAttributeName, StringComparison.OrdinalIgnoreCase );
            }
            if( revertToOriginal )
            {
                newAttributeName = attribute.Name;
            }

            foreach( IAttribute other in table.Table.Attributes )
            {
                // The attribute itself is skipped by model name, ignoring case.
                if( !string.Equals ( other.Name, attribute.Name, StringComparison.OrdinalIgnoreCase ) )
                {
                    string otherTopobaseName = other.Name;
                    AttributeMapping attrMap;
                    if( this.TryGetAttrMap ( table, other, out attrMap ) )
                    {
                        otherTopobaseName = attrMap.TopobaseName;
                    }

                    if( string.Equals ( newAttributeName, otherTopobaseName, StringComparison.OrdinalIgnoreCase ) )
                    {
                        string topobaseName = attribute.Name;
                        if (this.TryGetAttrMap(table, attribute, out attrMap))
                        {
                            topobaseName = attrMap.TopobaseName;
                        }

                        return topobaseName; // NEVER rename if another attribute already has the new name!
                    }
                }
            }

            // A revert clears TopobaseName and removes the entry, pruning empty parents, if it
            // reports IsNullMapping.
            if( revertToOriginal )
            {
                AttributeMapping attrMap;
                if( this.TryGetAttrMap ( table, attribute, out attrMap ) )
                {
                    attrMap.TopobaseName = null;
                    if( attrMap.IsNullMapping )
                    {
                        this.DeleteAttrMap ( table, attribute );
                    }
                }

                return attribute.Name;
            }

            // Creates any missing topic, table and attribute entries before storing the name.
            this.GetOrCreateAttrMap ( table, attribute ).TopobaseName = newAttributeName;

            return newAttributeName;
        }

        /// <summary>
        /// PropertyChanged handler for DefaultValue. Only attribute payloads are handled; any other
        /// payload throws NotImplementedException. When the stored value differs from the typed
        /// one, the stored value is written back through the dispatcher. Example: clearing the
        /// field to an empty string returns null, which differs, so null is written back.
        /// </summary>
        protected void DefaultValueChanged ( object sender, PropertyChangedEventArgs e )
        {
            if( !String.Equals ( "DefaultValue", e.PropertyName, StringComparison.Ordinal ) )
                return;

            Details detail = ( Details ) sender;
            string defaultValue = detail.DefaultValue;


            string actualValue;
            if( detail.Payload is KeyValuePair<TableInfo, IAttribute> )
            {
                KeyValuePair<TableInfo, IAttribute> info = ( KeyValuePair<TableInfo, IAttribute> ) detail.Payload;
                actualValue = this.ChangeDefaultValue ( info.Key, info.Value, defaultValue );
            }
            else
                throw new NotImplementedException ();

            if( !String.Equals ( defaultValue, actualValue, StringComparison.Ordinal ) )
            {
                settings.Dispatcher.BeginInvoke ( DispatcherPriority.Normal, new System.Threading.ThreadStart ( () => detail.DefaultValue = actualValue ) );
            }
        }

        /// <summary>
        /// Attributes without default-value support return null, which the handler writes back,
        /// clearing the field. A non-empty value goes through ValidateDefaultValue, which may
        /// adjust it through the ref parameter. On failure, the previously stored default, or null,
        /// is returned and the mapping is left untouched.
        /// </summary>
        protected string ChangeDefaultValue ( TableInfo table, IAttribute attribute, string defaultValue )
        {
            if( !attribute.SupportsDefaultValue )
                return null;

            string actualValue = defaultValue;
            if( !string.IsNullOrEmpty ( defaultValue ) && !attribute.ValidateDefaultValue ( ref actualValue ) )
            {
                AttributeMapping attrMap;
                if( this.TryGetAttrMap ( table, attribute, out attrMap ) )
                {
                    return attrMap.DefaultValue;
                }
                return null;
            }

            // An empty input, or an empty value after validation, clears DefaultValue and deletes
            // the entry if it then reports IsNullMapping.
            if( string.IsNullOrEmpty ( actualValue ) )
            {
                AttributeMapping attrMap;
                if( this.TryGetAttrMap ( table, attribute, out attrMap ) )
                {
                    attrMap.DefaultValue = null;
                    if( attrMap.IsNullMapping )
                    {
                        this.DeleteAttrMap ( table, attribute );
                    }
                }

                return null;
            }

            // A valid value is stored, creating missing topic, table and attribute entries.
            this.GetOrCreateAttrMap ( table, attribute ).DefaultValue = actualValue;

            return actualValue;
        }

        /// <summary>
        /// Recomputes CheckForRenamings for this node and then each ancestor up to the root,
        /// assigning through HasRenamings. Each node whose flag changes raises HasRenamings and
        /// TextColor notifications.
        /// </summary>
        internal void RecursivlyCheckForRenamings ()
        {
            WpfTreeTag tag = this;
            do
            {
                tag.HasRenamings = tag.CheckForRenamings ();
                tag = tag.parent;

            } while( tag != null );

        }
        #endregion name handling

        #endregion tool methods

        /// <summary>
        /// Supplies the value cached by HasRenamings, read lazily on first access and again for
        /// each node walked by RecursivlyCheckForRenamings.
        /// </summary>
        protected abstract bool CheckForRenamings ();
    }

}
