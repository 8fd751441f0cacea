// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Feature: one row of a feature class table,
// held in memory with its attribute values until the class inserts or updates it.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class Feature : Row
    {
        internal const string FidColumn = "FID";

        public Feature(FeatureClass featureClass, IDictionary<string, object> values) : base(values)
        {
            FeatureClass = featureClass;
            if (featureClass != null)
            {
                foreach (var definition in featureClass.Attributes)
                {
                    Attributes[definition.Name]?.Define(definition);
                }
            }
        }

        /// <summary>The feature of that FID, read from the class's table; an unknown FID throws.</summary>
        public Feature(FeatureClass featureClass, long fid)
            : this(featureClass, (featureClass.GetFeature(fid) ?? throw new System.ArgumentException($"{featureClass.Name} has no feature {fid}.")).Attributes
                .ToDictionary(a => a.Name, a => a.Value))
        {
        }

        /// <summary>The labels of the feature: the rows of its class's label class whose FID_PARENT is this feature.</summary>
        public FeatureList GetLabelFeatures(LabelDef labelDef) => Referencing(labelDef.LabelClass, "FID_PARENT");

        /// <summary>Whether the feature is the geometry of a utility, which names its attribute feature in FID_ATTR.</summary>
        public bool IsUtilityFeature() => Attributes.Contains("FID_ATTR");

        /// <summary>The FID of the utility's attribute feature, or null.</summary>
        public long? GetUtilityAttributeFID() => IsUtilityFeature() && !Attributes["FID_ATTR"].IsDBNull ? Attributes["FID_ATTR"].ValueLong : (long?)null;

        public FeatureList LabelChildFeatures => Referencing(FeatureClass.LabelFeatureClass, "FID_PARENT");

        /// <summary>The geometry of the GEOM column (WKT text); setting it writes the column, and the feature's update stores it.</summary>
        public Graphic.Geometry Geometry
        {
            get => Graphic.Geometry.FromWkt(Attributes["GEOM"]?.ValueString);
            set => Attributes.Get("GEOM").Value = value?.ToWkt();
        }

        /// <summary>
        /// The features this one belongs to: those its FID_ATTR (attribute feature of a utility
        /// geometry) and FID_PARENT columns refer to, and those its other relation columns (foreign
        /// keys to a parent class) refer to.
        /// </summary>
        public FeatureList ParentFeatures
        {
            get
            {
                var parents = new FeatureList();
                foreach (var column in new[] { "FID_ATTR", "FID_PARENT" })
                {
                    var reference = Attributes[column];
                    if (reference != null && !reference.IsDBNull)
                    {
                        var parent = FeatureClass.Connection.FeatureClasses.GetFeatureClassWithFID(reference.ValueLong)?.GetFeature(reference.ValueLong);
                        if (parent != null)
                        {
                            parents.Add(parent);
                        }
                    }
                }
                foreach (var relation in RelationsOfThisClass(asChild: true))
                {
                    var reference = Attributes[relation.ChildColumnName];
                    if (reference != null && !reference.IsDBNull && relation.ParentFeatureClass.GetFeature(reference.ValueLong) is Feature parent)
                    {
                        parents.Add(parent);
                    }
                }
                return parents;
            }
        }

        public FeatureClass FeatureClass { get; }

        /// <summary>The attribute of that name (as Attributes[name]).</summary>
        public Attribute this[string name] => Attributes[name];

        /// <summary>Whether the feature was read with its geometry (the stand-in reads the GEOM column with the row).</summary>
        public bool GeometryRead => Attributes.Contains("GEOM") && !Attributes["GEOM"].IsDBNull;

        /// <summary>The feature's state in a unit of work.</summary>
        public DataState State { get; internal set; }

        /// <summary>The feature id: the value of the FID column (of the ID column in a table without one, as the metadata tables).</summary>
        public long FID
        {
            get => (Attributes[FidColumn] ?? Attributes["ID"]).ValueLong;
            set => Attributes[FidColumn].Value = value;
        }

        /// <summary>
        /// The compound feature that this part belongs to: the feature of the compound class that
        /// FID_PARENT references; null when there is none.
        /// </summary>
        /// <summary>The parts of a compound feature (the rows of its child class whose FID_PARENT is this feature).</summary>
        public FeatureList CompoundChildFeatures =>
            Referencing(FeatureClass.CompoundChildFeatureClass, "FID_PARENT");

        /// <summary>
        /// The parts of a compound feature (the rows of its child class whose FID_PARENT is this
        /// feature), and the features whose relation column (a foreign key to this class) holds this one.
        /// </summary>
        public FeatureList ChildFeatures
        {
            get
            {
                var children = Referencing(FeatureClass.CompoundChildFeatureClass, "FID_PARENT");
                foreach (var relation in RelationsOfThisClass(asChild: false))
                {
                    children.AddRange(Referencing(relation.ChildFeatureClass, relation.ChildColumnName));
                }
                return children;
            }
        }

        /// <summary>The features of the class (none without a class) whose column holds this feature's FID.</summary>
        private FeatureList Referencing(FeatureClass featureClass, string column) =>
            featureClass == null ? new FeatureList() : new FeatureList(featureClass.Select($"{FeatureClass.Quote(column)} = @fid", new Dictionary<string, object> { ["@fid"] = FID }));

        /// <summary>The relations (foreign keys other than FID_ATTR and FID_PARENT) in which this feature's class is the child or the parent.</summary>
        private System.Collections.Generic.IEnumerable<Relation> RelationsOfThisClass(bool asChild) =>
            FeatureClass.Connection.Relations.Where(r => !string.Equals(r.ChildColumnName, "FID_ATTR", System.StringComparison.OrdinalIgnoreCase)
                && !string.Equals(r.ChildColumnName, "FID_PARENT", System.StringComparison.OrdinalIgnoreCase)
                && string.Equals((asChild ? r.ChildFeatureClass : r.ParentFeatureClass).Name, FeatureClass.Name, System.StringComparison.OrdinalIgnoreCase)).ToList();

        public Feature CompoundParentFeature
        {
            get
            {
                var parentClass = FeatureClass.ReferencedClass("FID_PARENT");
                if (parentClass == null || (parentClass.Type != FeatureClassType.CompoundAreaFeature && parentClass.Type != FeatureClassType.CompoundLineFeature) || Attributes["FID_PARENT"].IsDBNull)
                {
                    return null;
                }
                return parentClass.GetFeature(Attributes["FID_PARENT"].ValueLong);
            }
        }

    }
}
