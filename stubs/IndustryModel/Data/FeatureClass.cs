// Stand-in for the Industry Model's Autodesk.Map.IM.Data.FeatureClass: one table of the document's
// SQLite database; a feature is a row keyed by its FID column, its attributes are the columns.
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data
{
    public partial class FeatureClass
    {
        public FeatureClass(TBConnection connection, string name)
        {
            Connection = connection;
            Name = name;
        }

        public TBConnection Connection { get; }

        /// <summary>A new class of the topic, stored by Create.</summary>
        public FeatureClass(TBConnection connection, string name, string caption, FeatureClassType type, Topic topic)
            : this(connection, name)
        {
            Caption = caption;
            newType = type;
            pending["TOPIC_ID"] = topic.ID;
        }

        private readonly FeatureClassType? newType;

        /// <summary>Class properties set on the object, written to its TB_DICTIONARY row by Create.</summary>
        private readonly Dictionary<string, object> pending = new Dictionary<string, object>();

        private object Value(string column) => pending.TryGetValue(column, out var value) ? value : DictionaryValue(column);

        public bool Active
        {
            get => !(Value("ACTIVE") is object value) || value is DBNull || Convert.ToInt64(value) != 0;
            set => pending["ACTIVE"] = value ? 1 : 0;
        }

        /// <summary>The coordinate dimensions (TB_DICTIONARY.DIMENSION; 2 when none is stored).</summary>
        public int Dimensions
        {
            get => Value("DIMENSION") is object value && !(value is DBNull) ? Convert.ToInt32(value) : 2;
            set => pending["DIMENSION"] = value;
        }

        /// <summary>The spatial tolerance of the class (TB_DICTIONARY.TOLERANCE; the document's default when none is stored).</summary>
        public double Tolerance
        {
            get => Value("TOLERANCE") is object value && !(value is DBNull) ? Convert.ToDouble(value) : Connection.DefaultSpatialTolerance;
            set => pending["TOLERANCE"] = value;
        }

        public string SpatialMask
        {
            get => Value("SPATIAL_RELATE") as string;
            set => pending["SPATIAL_RELATE"] = value;
        }

        /// <summary>The class's coordinate system (TB_DICTIONARY.SRID); null when none is stored.</summary>
        public CoordinateSystem CoordinateSystem => Value("SRID") is object srid && !(srid is DBNull) ? new CoordinateSystem(Convert.ToInt64(srid)) : null;

        /// <summary>Whether the database has no table or view of the class's name.</summary>
        public bool TableDoesNotExist
        {
            get => pending.TryGetValue("TABLE_DOES_NOT_EXIST", out var value) ? (bool)value : !Connection.ExistsTable(Name);
            set => pending["TABLE_DOES_NOT_EXIST"] = value;
        }

        /// <summary>
        /// Stores the new class: its TB_DICTIONARY row (the columns the table has), and its table
        /// (FID, GEOM of its type) unless the database has one or the class is to have none.
        /// </summary>
        public void Create(bool createTable)
        {
            using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS TB_DICTIONARY (F_CLASS_ID INTEGER PRIMARY KEY, F_CLASS_NAME TEXT, CAPTION TEXT, F_CLASS_TYPE TEXT, TOPIC_ID INTEGER, READ_ONLY INTEGER, ACTIVE INTEGER, DIMENSION INTEGER, TOLERANCE REAL, SPATIAL_RELATE TEXT)", Connection.Database))
            {
                command.ExecuteNonQuery();
            }
            var values = new Dictionary<string, object>(pending) { ["F_CLASS_NAME"] = Name, ["CAPTION"] = Caption, ["F_CLASS_TYPE"] = newType?.ToString(), ["READ_ONLY"] = ReadOnly ? 1 : 0 };
            var tableDoesNotExist = TableDoesNotExist;
            values.Remove("TABLE_DOES_NOT_EXIST");
            var columns = new List<string>();
            using (var command = new SqliteCommand("SELECT name FROM pragma_table_info('TB_DICTIONARY')", Connection.Database))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    columns.Add(reader.GetString(0));
                }
            }
            var names = values.Keys.Where(k => columns.Contains(k, StringComparer.OrdinalIgnoreCase)).ToList();
            using (var command = new SqliteCommand($"INSERT INTO TB_DICTIONARY ({string.Join(", ", names.Select(Quote))}) VALUES ({string.Join(", ", names.Select((n, i) => "@p" + i))})", Connection.Database))
            {
                for (var i = 0; i < names.Count; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[names[i]] ?? DBNull.Value);
                }
                command.ExecuteNonQuery();
            }
            if (createTable && tableDoesNotExist && !(pending.TryGetValue("TABLE_DOES_NOT_EXIST", out var none) && (bool)none))
            {
                // The column's type is the kind's geometry name (a kind has several names; which one ToString prints is not fixed).
                var typeName = newType == null ? null : Enum.GetNames(typeof(FeatureClassType)).Where(n => Equals(Enum.Parse(typeof(FeatureClassType), n), newType.Value))
                    .Select(n => n.ToUpperInvariant()).OrderBy(n => Array.IndexOf(Provider.DataReader.GeometryTypes, n) is var i && i >= 0 ? i : int.MaxValue).First();
                var geometry = newType == null || newType == FeatureClassType.Attribute ? string.Empty : $", GEOM {typeName}";
                using (var command = new SqliteCommand($"CREATE TABLE {Quote(Name)} (FID INTEGER PRIMARY KEY{geometry})", Connection.Database))
                {
                    command.ExecuteNonQuery();
                }
            }
            pending.Clear();
            Connection.FeatureClasses.Clear();
        }

        public string Name { get; }

        /// <summary>The class id: F_CLASS_ID of its row in the TB_DICTIONARY table (0 when it has none).</summary>
        public long ID => DictionaryValue("F_CLASS_ID") is object id && !(id is DBNull) ? Convert.ToInt64(id) : 0;

        /// <summary>Read-only when its TB_DICTIONARY row has READ_ONLY = 1.</summary>
        public bool ReadOnly
        {
            get => pendingReadOnly ?? (DictionaryValue("READ_ONLY") is object value && !(value is DBNull) && Convert.ToInt64(value) == 1);
            set => pendingReadOnly = value;
        }

        /// <summary>A table, not a view.</summary>
        public bool IsTable
        {
            get
            {
                using (var command = new SqliteCommand("SELECT type FROM sqlite_master WHERE name = @name COLLATE NOCASE", Connection.Database))
                {
                    command.Parameters.AddWithValue("@name", Name);
                    return command.ExecuteScalar() as string == "table";
                }
            }
        }

        /// <summary>A class of the model: it keeps its OID in an ILI2_OID_MODEL column.</summary>
        public bool IsModelFeatureClass => Columns.Contains("ILI2_OID_MODEL", StringComparer.OrdinalIgnoreCase);

        /// <summary>The value of a column of the class's TB_DICTIONARY row; null without such a row.</summary>
        private object DictionaryValue(string column)
        {
            using (var exists = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = 'TB_DICTIONARY'", Connection.Database))
            {
                if (Convert.ToInt64(exists.ExecuteScalar()) == 0)
                {
                    return null;
                }
            }
            using (var command = new SqliteCommand($"SELECT {Quote(column)} FROM TB_DICTIONARY WHERE UPPER(F_CLASS_NAME) = UPPER(@name)", Connection.Database))
            {
                command.Parameters.AddWithValue("@name", Name);
                return command.ExecuteScalar();
            }
        }

        /// <summary>The column names of the table, FID among them.</summary>
        internal List<string> Columns => Attributes.Select(a => a.Name).ToList();

        /// <summary>The attribute definitions: the columns of the table as they are now, with their declared types.</summary>
        public Attributes Attributes
        {
            get
            {
                var definitions = new List<Attribute>();
                using (var command = new SqliteCommand($"PRAGMA table_info({Quote(Name)})", Connection.Database))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        definitions.Add(new Attribute(reader.GetString(1), DBNull.Value) { DeclaredType = reader.GetValue(2) as string ?? string.Empty, IsPrimaryKey = Convert.ToInt64(reader.GetValue(5)) > 0, Nullable = Convert.ToInt64(reader.GetValue(3)) == 0, Default = reader.IsDBNull(4) ? null : reader.GetValue(4) });
                    }
                }
                definitions.ForEach(a => a.FeatureClass = this);
                return new Attributes(definitions);
            }
        }

        /// <summary>Writes the database triggers of the class's feature rules anew.</summary>
        public void CreateOrReplaceTriggers() => Connection.RuleBases.UpdateTriggers();

        /// <summary>All features of the class.</summary>
        public FeatureList GetFeatures() => GetFeatures("1 = 1");

        /// <summary>All features of the class.</summary>
        public FeatureList ToFeatureList() => GetFeatures();

        /// <summary>The relations in which this class is the parent.</summary>
        public List<Relation> ChildRelations => Connection.Relations.Where(r => string.Equals(r.ParentTableName, Name, StringComparison.OrdinalIgnoreCase)).ToList();

        /// <summary>The features with those FIDs; FIDs not found are left out.</summary>
        public FeatureList GetFeatures(bool includeBlobAttributes, IEnumerable<long> fids) =>
            new FeatureList(fids.Select(GetFeature).Where(f => f != null).ToList());

        /// <summary>
        /// The relations in which this class is the child: its foreign keys, each a column holding
        /// the key (the referenced column, else FID) of a parent table.
        /// </summary>
        public List<Relation> ParentRelations
        {
            get
            {
                var relations = new List<Relation>();
                using (var command = new SqliteCommand("SELECT \"table\", \"from\", \"to\" FROM pragma_foreign_key_list(@name)", Connection.Database))
                {
                    command.Parameters.AddWithValue("@name", Name);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var parent = Connection.FeatureClasses[reader.GetString(0)] ?? throw new FeatureClassNotFoundException(reader.GetString(0));
                            relations.Add(new Relation(this, reader.GetString(1), parent, reader.IsDBNull(2) ? Feature.FidColumn : reader.GetString(2)));
                        }
                    }
                }
                return relations;
            }
        }

        /// <summary>The rule bases (attached feature rules) of the class.</summary>
        public RuleBaseCollection RuleBases => new RuleBaseCollection(Connection, Connection.RuleBases.Where(r => string.Equals(r.FeatureClass.Name, Name, StringComparison.OrdinalIgnoreCase)));

        /// <summary>The topic the class belongs to: TB_DICTIONARY.TOPIC_ID; null when it has none.</summary>
        public long ParentTopicID
        {
            get => DictionaryValue("TOPIC_ID") is object id && !(id is DBNull) ? Convert.ToInt64(id) : 0;
            set => pendingTopicId = value;
        }

        private long? pendingTopicId;

        /// <summary>Whether the class takes part in jobs: TB_DICTIONARY.JOB_ENABLED is 1.</summary>
        public bool IsJobEnabled => DictionaryValue("JOB_ENABLED") is object flag && !(flag is DBNull) && Convert.ToInt64(flag) == 1;
        private bool? pendingReadOnly;

        public Topic ParentTopic => Connection.Topics.FirstOrDefault(t => t.ID == ParentTopicID);

        /// <summary>The kind given to the class object (e.g. a view), over the kind its table declares.</summary>
        private FeatureClassType? typeSet;

        /// <summary>Makes the class take part in jobs (TB_DICTIONARY.JOB_ENABLED = 1).</summary>
        public void JobEnable() => WriteDictionaryValue("JOB_ENABLED", 1);

        /// <summary>Makes the class a compound class; the stand-in keeps a class's geometries in one table either way, so the table stays as it is.</summary>
        public void ConvertToCompoundFeatureClass()
        {
        }

        /// <summary>Writes the changed class properties (read-only flag, topic) to its TB_DICTIONARY row.</summary>
        public void Update()
        {
            if (pendingReadOnly.HasValue)
            {
                WriteDictionaryValue("READ_ONLY", pendingReadOnly.Value ? 1 : 0);
                pendingReadOnly = null;
            }
            if (pendingTopicId.HasValue)
            {
                WriteDictionaryValue("TOPIC_ID", pendingTopicId.Value);
                pendingTopicId = null;
            }
        }

        private void WriteDictionaryValue(string column, object value)
        {
            using (var command = new SqliteCommand($"UPDATE TB_DICTIONARY SET {Quote(column)} = @value WHERE UPPER(F_CLASS_NAME) = UPPER(@name)", Connection.Database))
            {
                command.Parameters.AddWithValue("@value", value);
                command.Parameters.AddWithValue("@name", Name);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A new feature of this class with all attributes NULL and the next FID of the document's
        /// one sequence; it reaches the table with <see cref="InsertFeature"/>.
        /// </summary>
        public Feature CreateFeature()
        {
            var feature = new Feature(this, Columns.ToDictionary(c => c, c => (object)DBNull.Value));
            feature.Attributes[Feature.FidColumn].Value = Connection.NextFid();
            return feature;
        }

        /// <summary>A new feature of this class with the next free FID and the values of the source feature's attributes that this class has too.</summary>
        public Feature CreateFeature(Feature source) => CopyValues(CreateFeature(), source);

        /// <summary>A feature of this class with that FID and the values of the source feature's attributes that this class has too.</summary>
        public Feature CreateFeature(long fid, Feature source)
        {
            var feature = CopyValues(new Feature(this, Columns.ToDictionary(c => c, c => (object)DBNull.Value)), source);
            feature.Attributes[Feature.FidColumn].Value = fid;
            return feature;
        }

        private static Feature CopyValues(Feature feature, Feature source)
        {
            foreach (var attribute in source.Attributes.Where(a => !string.Equals(a.Name, Feature.FidColumn, StringComparison.OrdinalIgnoreCase)))
            {
                var target = feature.Attributes[attribute.Name];
                if (target != null)
                {
                    target.Value = attribute.Value;
                }
            }
            return feature;
        }

        /// <summary>The feature with that FID, or null.</summary>
        public Feature GetFeature(long fid) => Select($"{Quote(Feature.FidColumn)} = @fid", new Dictionary<string, object> { ["@fid"] = fid }).FirstOrDefault();

        /// <summary>The number of rows that the SQL condition selects (all rows when it is empty).</summary>
        public long GetFeatureCount() => GetFeatureCount(string.Empty);

        /// <summary>The number of rows that the condition selects, with its ":name" parameters.</summary>
        public long GetFeatureCount(string whereClause, IEnumerable<Provider.DataParameter> parameters) => GetFeatures(whereClause, parameters).Count;

        /// <summary>All the features of the class (blob attributes read or not).</summary>
        public FeatureList GetFeatures(bool includeBlobAttributes) => GetFeatures();

        public long GetFeatureCount(string whereClause)
        {
            using (var command = new SqliteCommand($"SELECT COUNT(*) FROM {Quote(Name)}" + (string.IsNullOrWhiteSpace(whereClause) ? string.Empty : " WHERE " + whereClause), Connection.Database))
            {
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        /// <summary>Writes a new feature as a row of the table, after the insert feature rules of the class ran on it.</summary>
        public bool InsertFeature(ref Feature feature)
        {
            Connection.RuleBases.Fire(feature, RuleTriggerEvent.Insert);
            var names = feature.Attributes.Names.Where(Columns.Contains).ToList();
            Execute($"INSERT INTO {Quote(Name)} ({string.Join(", ", names.Select(Quote))}) VALUES ({string.Join(", ", names.Select((n, i) => "@p" + i))})", feature, names);
            Connection.RuleBases.Fire(feature, RuleTriggerEvent.AfterInsert);
            Doc.Topologies.AreaTopologySurfaces.Update(this);
            return true;
        }

        /// <summary>Writes the feature (the stand-in always writes its blob attributes too, and always fires the feature rules).</summary>
        public void UpdateFeature(ref Feature feature, bool includeBlobAttributes) => UpdateFeature(ref feature);
        /// <summary>Writes a new feature; the flags say whether the feature rules and the labels run (they always do in the stand-in).</summary>
        public void InsertFeature(ref Feature feature, bool fireFeatureRules, bool updateLabels) => InsertFeature(ref feature);

        /// <summary>Writes the attributes of a stored feature back to its row, after the update feature rules of the class ran on it.</summary>
        public void UpdateFeature(ref Feature feature, bool includeBlobAttributes, bool fireFeatureRules, bool refresh) => UpdateFeature(ref feature);

        public void UpdateFeature(ref Feature feature)
        {
            Connection.RuleBases.Fire(feature, RuleTriggerEvent.Update);
            var names = feature.Attributes.Names.Where(n => Columns.Contains(n) && !string.Equals(n, Feature.FidColumn, StringComparison.OrdinalIgnoreCase)).ToList();
            if (names.Count == 0)
            {
                return;
            }
            var fid = names.Count;
            Execute($"UPDATE {Quote(Name)} SET {string.Join(", ", names.Select((n, i) => Quote(n) + " = @p" + i))} WHERE {Quote(Feature.FidColumn)} = @p{fid}", feature, names.Concat(new[] { Feature.FidColumn }).ToList());
            Connection.RuleBases.Fire(feature, RuleTriggerEvent.AfterUpdate);
            Doc.Topologies.AreaTopologySurfaces.Update(this);
        }

        /// <summary>How a feature of the class is named in lists, e.g. "{TB_DICTIONARY.Caption}: {FID}".</summary>
        public string Representation { get; set; }

        /// <summary>Writes the new features one after another (see InsertFeature); answers how many were written.</summary>
        public int InsertFeatures(IEnumerable<Feature> features)
        {
            var count = 0;
            foreach (var feature in features)
            {
                var written = feature;
                InsertFeature(ref written);
                count++;
            }
            return count;
        }

        /// <summary>Writes the stored features back one after another (see UpdateFeature); answers how many were written.</summary>
        public int UpdateFeatures(IEnumerable<Feature> features, bool includeBlobAttributes)
        {
            var count = 0;
            foreach (var feature in features)
            {
                var written = feature;
                UpdateFeature(ref written);
                count++;
            }
            return count;
        }

        /// <summary>Writes the stored features back (see UpdateFeatures); the flags say whether blob attributes are written and the feature rules run (the stand-in always does both).</summary>
        public int UpdateFeatures(IEnumerable<Feature> features, bool includeBlobAttributes, bool fireFeatureRules) => UpdateFeatures(features, includeBlobAttributes);

        /// <summary>Writes a stored feature back; the flags say whether blob attributes are written and the feature rules run (the stand-in always does both).</summary>
        public void UpdateFeature(ref Feature feature, bool includeBlobAttributes, bool fireFeatureRules) => UpdateFeature(ref feature);

        private string caption;

        /// <summary>The name users see; the table name unless one is set.</summary>
        public string Caption
        {
            get => caption ?? Name;
            set => caption = value;
        }

        /// <summary>
        /// The kind of class, read from the declared type of its GEOM column (e.g. "GEOM POINT",
        /// "GEOM LABEL", "GEOM COMPOUNDAREAFEATURE"; Custom when it names no kind); Attribute when
        /// the table has no GEOM column.
        /// </summary>
        public FeatureClassType Type
        {
            set => typeSet = value;
            get
            {
                if (typeSet.HasValue)
                {
                    return typeSet.Value;
                }
                using (var command = new SqliteCommand("SELECT type FROM pragma_table_info(@name) WHERE name = 'GEOM' COLLATE NOCASE", Connection.Database))
                {
                    command.Parameters.AddWithValue("@name", Name);
                    var declared = command.ExecuteScalar() as string;
                    return declared == null ? FeatureClassType.Attribute
                        : Enum.TryParse(declared, true, out FeatureClassType type) ? type : FeatureClassType.Custom;
                }
            }
        }

        /// <summary>An attribute table: a class without geometry.</summary>
        public bool IsAttributeTable => Type == FeatureClassType.Attribute;

        /// <summary>Whether the selected job lets the user change this class (live data: yes).</summary>
        public bool ModifiableInSelectedJob { get; set; } = true;

        /// <summary>
        /// The class of the parts of a compound class: the non-label class whose FID_PARENT column
        /// references this table; null when there is none.
        /// </summary>
        public FeatureClass CompoundChildFeatureClass
        {
            get
            {
                using (var command = new SqliteCommand("SELECT m.name FROM sqlite_master m, pragma_foreign_key_list(m.name) k WHERE m.type = 'table' AND k.\"table\" = @name COLLATE NOCASE AND k.\"from\" = 'FID_PARENT' COLLATE NOCASE", Connection.Database))
                {
                    command.Parameters.AddWithValue("@name", Name);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var child = Connection.FeatureClasses[reader.GetString(0)];
                            if (child.Type != FeatureClassType.Label)
                            {
                                return child;
                            }
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>The class whose table the column references (a foreign key), or null.</summary>
        internal FeatureClass ReferencedClass(string column)
        {
            using (var command = new SqliteCommand("SELECT \"table\" FROM pragma_foreign_key_list(@name) WHERE \"from\" = @column COLLATE NOCASE", Connection.Database))
            {
                command.Parameters.AddWithValue("@name", Name);
                command.Parameters.AddWithValue("@column", column);
                return Connection.FeatureClasses[command.ExecuteScalar() as string];
            }
        }

        /// <summary>The label class of this class (its name with "_TBL"), or null.</summary>
        public FeatureClass LabelFeatureClass => Connection.FeatureClasses[Name + "_TBL"];

        /// <summary>The label definitions of a label class.</summary>
        public List<LabelDef> LabelDefinitions { get; } = new List<LabelDef>();

        /// <summary>The features whose area (polygon) holds the point.</summary>
        public FeatureList GetFeatures(bool loadAttributes, Graphic.Point point)
        {
            var features = new FeatureList();
            features.AddRange(GetFeatures().Where(f => f.Geometry is Graphic.Polygon polygon && polygon.Contains(point)));
            return features;
        }

        /// <summary>The features whose geometry lies within the radius of the point.</summary>
        public FeatureList GetFeatures(bool hasGeometry, Graphic.Point point, double radius)
        {
            var reader = new NetTopologySuite.IO.WKTReader();
            var center = reader.Read(point.ToWkt());
            return new FeatureList(GetFeatures().Where(f => f.Geometry?.ToWkt() is string wkt && reader.Read(wkt).IsWithinDistance(center, radius)));
        }

        /// <summary>The stored feature (the stand-in always reads its attributes and geometry).</summary>
        public Feature GetFeature(long fid, bool loadAttributes, bool loadGeometry) => GetFeature(fid);

        /// <summary>The features of the rows that the condition selects, with its ":name" parameters.</summary>
        public FeatureList GetFeatures(string whereClause, IEnumerable<Provider.DataParameter> parameters)
        {
            var features = new FeatureList();
            features.AddRange(Select(whereClause, parameters.ToDictionary(p => ":" + p.Name, p => p.Value)));
            return features;
        }

        /// <summary>The features the SQL condition selects, in the order the ORDER BY text gives.</summary>
        public FeatureList GetFeatures(string whereClause, string orderBy)
        {
            var features = new FeatureList();
            features.AddRange(Select(whereClause, new Dictionary<string, object>(), string.IsNullOrEmpty(orderBy) ? null : orderBy));
            return features;
        }

        /// <summary>The features of the rows that the SQL condition selects; the table's alias is f.</summary>
        public FeatureList GetFeatures(string whereClause)
        {
            var features = new FeatureList();
            features.AddRange(Select(whereClause, new Dictionary<string, object>()));
            return features;
        }

        public void DeleteFeature(long fid) => DeleteFeatures(new[] { fid });

        /// <summary>Deletes the features; answers how many were deleted.</summary>
        public int DeleteFeatures(IEnumerable<long> fids)
        {
            var existing = fids.Where(fid => GetFeature(fid) != null).ToArray();
            DeleteFeatures(existing);
            return existing.Length;
        }

        /// <summary>Deletes the features the SQL condition selects; answers how many.</summary>
        public int DeleteFeatures(string whereClause) => DeleteFeatures(GetFeatures(whereClause).Select(f => f.FID));

        /// <summary>The features the SQL condition selects (blob attributes or not, the stand-in reads all).</summary>
        public FeatureList GetFeatures(bool includeBlobAttributes, string whereClause) => GetFeatures(whereClause);

        public FeatureList GetFeatures(bool includeBlobAttributes, string whereClause, string orderBy) => GetFeatures(whereClause, orderBy);

        /// <summary>The features whose attribute holds one of the values.</summary>
        public FeatureList GetFeatures(bool includeBlobAttributes, Attribute attribute, IEnumerable<long> values)
        {
            var list = values.ToList();
            return list.Count == 0 ? new FeatureList() : GetFeatures($"{Quote(attribute.Name)} IN ({string.Join(", ", list)})");
        }

        /// <summary>The FIDs of the features whose geometry stands in one of the mask's relations to one of the polygons.</summary>
        public ICollection<long> GetFeatureIDs(Spatial_Mask.Struct mask, Graphic.MultiPolygon polygons)
        {
            var reader = new NetTopologySuite.IO.WKTReader();
            var areas = polygons.Select(p => reader.Read(p.ToWkt())).ToList();
            return Select("1 = 1", new Dictionary<string, object>())
                .Where(f => f.Attributes["GEOM"]?.ValueString is string wkt && wkt.Length > 0 && areas.Any(a => Relates(mask, reader.Read(wkt), a)))
                .Select(f => f.FID).ToList();
        }

        private static bool Relates(Spatial_Mask.Struct mask, NetTopologySuite.Geometries.Geometry g, NetTopologySuite.Geometries.Geometry area) =>
            mask.AnyInteract && g.Intersects(area)
            || mask.Inside && g.Within(area) && !g.Intersects(area.Boundary)
            || mask.CoveredBy && g.CoveredBy(area) && g.Intersects(area.Boundary)
            || mask.Equal && g.EqualsTopologically(area)
            || mask.On && area.Boundary.Covers(g)
            || mask.Touch && g.Touches(area)
            || mask.Contains && area.Within(g) && !area.Intersects(g.Boundary)
            || mask.Covers && g.Covers(area)
            || (mask.OverlapBdyDisjoint || mask.OverlapBdyIntersect) && g.Overlaps(area);

        /// <summary>The class above this one in the model's tree; classes here stand side by side, so none.</summary>
        public FeatureClass ParentFeatureClass => null;

        /// <summary>The classes below this one; none (see ParentFeatureClass).</summary>
        public IList<FeatureClass> ChildFeatureClasses { get; } = new List<FeatureClass>();

        /// <summary>Deletes the features, each after the before-delete feature rules of the class ran on it.</summary>
        public void DeleteFeatures(long[] fids)
        {
            foreach (var fid in fids)
            {
                Connection.RuleBases.FireBeforeDelete(this, fid);
                using (var command = new SqliteCommand($"DELETE FROM {Quote(Name)} WHERE {Quote(Feature.FidColumn)} = @fid", Connection.Database))
                {
                    command.Parameters.AddWithValue("@fid", fid);
                    command.ExecuteNonQuery();
                }
                Connection.RuleBases.FireAfterDelete(this, fid);
            }
            Doc.Topologies.AreaTopologySurfaces.Update(this);
        }

        /// <summary>Places a label of the definition for the feature of this class, where the label class puts it.</summary>
        public Feature InsertLabelFeature(long parentFid, LabelDef labelDef) => InsertLabel(parentFid, labelDef, null, 0);

        /// <summary>Places a label of the definition for the feature of this class at the point, turned by the orientation.</summary>
        public Feature InsertLabelFeature(long parentFid, LabelDef labelDef, double x, double y, double orientation) =>
            InsertLabel(parentFid, labelDef, FormattableString.Invariant($"POINT ({x} {y})"), orientation);

        /// <summary>The label row refers to its feature by FID_PARENT; the GEOM and ORIENTATION columns take the placement when the table has them.</summary>
        private Feature InsertLabel(long parentFid, LabelDef labelDef, string geometry, double orientation)
        {
            // Without a definition (the map placing a label the user positions) this is the label class.
            var labelClass = labelDef?.LabelClass ?? this;
            var label = labelClass.CreateFeature();
            label.Attributes["FID_PARENT"].Value = parentFid;
            if (geometry != null && labelClass.Columns.Any(c => string.Equals(c, "GEOM", StringComparison.OrdinalIgnoreCase)))
            {
                label.Attributes["GEOM"].Value = geometry;
            }
            if (geometry != null && labelClass.Columns.Any(c => string.Equals(c, "ORIENTATION", StringComparison.OrdinalIgnoreCase)))
            {
                label.Attributes["ORIENTATION"].Value = orientation;
            }
            labelClass.InsertFeature(ref label);
            return label;
        }

        /// <summary>Drops the spatial index of the class's geometry (SQLite keeps none: nothing to drop).</summary>
        public void DropSpatialIndex()
        {
        }

        /// <summary>
        /// Builds the spatial index of the class's geometry, which validates every geometry: the invalid
        /// ones are listed in TB_VAL_RESULTS (F_CLASS_NAME, FID, RESULT), as the database's validation
        /// lists them, and the index is refused.
        /// </summary>
        public void CreateSpatialIndex()
        {
            if (!Attributes.Contains("GEOM"))
            {
                return;
            }
            var reader = new NetTopologySuite.IO.WKTReader();
            var invalid = new List<KeyValuePair<long, string>>();
            foreach (var feature in GetFeatures().Where(f => !f.Attributes["GEOM"].IsDBNull))
            {
                string error;
                try
                {
                    error = new NetTopologySuite.Operation.Valid.IsValidOp(reader.Read(feature.Attributes["GEOM"].ValueString)).ValidationError?.Message;
                }
                catch (System.Exception e)
                {
                    error = e.Message;
                }
                if (error != null)
                {
                    invalid.Add(new KeyValuePair<long, string>(feature.FID, error));
                }
            }
            if (invalid.Count == 0)
            {
                return;
            }
            using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS TB_VAL_RESULTS (F_CLASS_NAME TEXT, FID INTEGER, RESULT TEXT); DELETE FROM TB_VAL_RESULTS WHERE F_CLASS_NAME = @name", Connection.Database))
            {
                command.Parameters.AddWithValue("@name", Name);
                command.ExecuteNonQuery();
                command.CommandText = "INSERT INTO TB_VAL_RESULTS (F_CLASS_NAME, FID, RESULT) VALUES (@name, @fid, @result)";
                foreach (var pair in invalid)
                {
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@name", Name);
                    command.Parameters.AddWithValue("@fid", pair.Key);
                    command.Parameters.AddWithValue("@result", pair.Value);
                    command.ExecuteNonQuery();
                }
            }
            throw new Exception.DbException.FeatureIsInvalidException($"{invalid.Count} invalid geometries in {Name} (see TB_VAL_RESULTS).");
        }

        public override string ToString() => Name;

        /// <summary>The features of the rows that the SQL condition selects, its values given as parameters.</summary>
        internal IEnumerable<Feature> Select(string whereClause, IDictionary<string, object> parameters, string orderBy = null)
        {
            var features = new List<Feature>();
            using (var command = new SqliteCommand($"SELECT * FROM {Quote(Name)} f WHERE {whereClause} ORDER BY {orderBy ?? Quote(Feature.FidColumn)}", Connection.Database))
            {
                foreach (var parameter in parameters)
                {
                    command.Parameters.AddWithValue(parameter.Key, parameter.Value);
                }
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var values = new Dictionary<string, object>();
                        for (var i = 0; i < reader.FieldCount; i++)
                        {
                            // Mono.Data.Sqlite reads a value by its column's declared type, and takes
                            // POINT (which holds "INT") for a whole number: geometries are read as the text stored,
                            // and given as geometries where the stand-in writes that text back unchanged. It takes
                            // REAL for single precision: such a value is read as the double stored.
                            values[reader.GetName(i)] = reader.IsDBNull(i) ? reader.GetValue(i) : Enum.TryParse(reader.GetDataTypeName(i), true, out FeatureClassType _) ? GeometryOrText(reader.GetString(i))
                                : reader.GetFieldType(i) == typeof(float) ? reader.GetDouble(i) : reader.GetValue(i);
                        }
                        features.Add(new Feature(this, values));
                    }
                }
            }
            return features;
        }

        private static object GeometryOrText(string wkt)
        {
            var geometry = Graphic.Geometry.FromWkt(wkt);
            return geometry != null && geometry.ToWkt() == wkt ? geometry : (object)wkt;
        }

        internal static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        private void Execute(string sql, Feature feature, IList<string> names)
        {
            using (var command = new SqliteCommand(sql, Connection.Database))
            {
                for (var i = 0; i < names.Count; i++)
                {
                    var value = feature.Attributes[names[i]].Value;
                    command.Parameters.AddWithValue("@p" + i, value is Graphic.Geometry geometry ? geometry.ToWkt() : value ?? DBNull.Value);
                }
                command.ExecuteNonQuery();
            }
        }
    }
}
