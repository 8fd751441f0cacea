// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Queries.Condition: a condition of a
// Query on the attributes of its feature classes; conditions combine with &. On is spatial: a
// geometry lies on the other (on the boundary of a surface).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace Autodesk.Map.IM.Data.DAL.Queries
{
    public class Condition
    {
        private readonly Func<Func<Attribute, object>, bool> test;

        private Condition(Func<Func<Attribute, object>, bool> test)
        {
            this.test = test;
        }

        /// <summary>Whether the row (a value for each attribute of the query's classes) fulfils the condition.</summary>
        internal bool IsTrueFor(Func<Attribute, object> value) => test(value);

        public static Condition On(Graphic.Geometry geometry, Graphic.Geometry other) =>
            new Condition(value => Lies(Read(value(((GeometryColumn)geometry).Column)), Read(value(((GeometryColumn)other).Column))));

        /// <summary>The field's geometry lies on the other's.</summary>
        public static Condition On(QField geometry, QField other) =>
            new Condition(value => Lies(Read(value(geometry.Attribute)), Read(value(other.Attribute))));

        /// <summary>No point of the other field's geometry lies outside the first's.</summary>
        public static Condition Covers(QField geometry, QField other) =>
            new Condition(value => Read(value(geometry.Attribute)) is NtsGeometry g && Read(value(other.Attribute)) is NtsGeometry o && g.Covers(o));

        public static Condition In(Attribute attribute, IEnumerable values) =>
            new Condition(value => values.Cast<object>().Any(v => Same(value(attribute), v)));

        public static new Condition Equals(Attribute attribute, object other) => new Condition(value => Same(value(attribute), other));

        public static Condition Equals(QField field, object other) => new Condition(value => Same(value(field.Attribute), other));

        /// <summary>The field's value is one of the values; Split parts the values into lists the database takes.</summary>
        public static Condition In(QField field, IEnumerable values) =>
            new Condition(value => values.Cast<object>().Any(v => Same(value(field.Attribute), v))) { inField = field, inValues = values.Cast<object>().ToList() };

        /// <summary>The field's geometry lies inside the other's (no point of it outside).</summary>
        public static Condition Inside(QField geometry, QField other) =>
            new Condition(value => Read(value(geometry.Attribute)) is NtsGeometry g && Read(value(other.Attribute)) is NtsGeometry o && o.Covers(g));

        /// <summary>The two geometries interact (touch, cross or overlap).</summary>
        public static Condition AnyInteract(QField geometry, QField other) =>
            new Condition(value => Read(value(geometry.Attribute)) is NtsGeometry g && Read(value(other.Attribute)) is NtsGeometry o && g.Intersects(o));

        /// <summary>An In condition as several of at most 1000 values each (one query each); any other condition as itself.</summary>
        public System.Collections.Generic.List<Condition> Split(Provider.Connection connection)
        {
            if (inField == null)
            {
                return new System.Collections.Generic.List<Condition> { this };
            }
            return Enumerable.Range(0, System.Math.Max(1, (inValues.Count + 999) / 1000)).Select(i => In(inField, inValues.Skip(i * 1000).Take(1000).ToList())).ToList();
        }

        private QField inField;

        private System.Collections.Generic.List<object> inValues;

        public static Condition operator &(Condition left, Condition right) => new Condition(value => left.test(value) && right.test(value));

        public static Condition operator |(Condition left, Condition right) => new Condition(value => left.test(value) || right.test(value));

        private static bool Same(object value, object other) =>
            value != null && !(value is DBNull) && other != null
            && string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture).Trim(), Convert.ToString(other, CultureInfo.InvariantCulture).Trim(), StringComparison.OrdinalIgnoreCase);

        private static NtsGeometry Read(object wkt) => wkt is string text && !string.IsNullOrWhiteSpace(text) ? new WKTReader().Read(text) : null;

        private static bool Lies(NtsGeometry geometry, NtsGeometry other) =>
            geometry != null && other != null && (Bound(other).Covers(geometry) || Bound(geometry).Covers(other));

        private static NtsGeometry Bound(NtsGeometry geometry) => geometry is IPolygonal ? geometry.Boundary : geometry;
    }
}
