// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DAL.Queries.Condition: a condition of a
// Query on the attributes of its feature classes; conditions combine with &. On is spatial: a
// geometry lies on the other (on the boundary of a surface).
using System;
using System.Collections;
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

        public static Condition In(Attribute attribute, IEnumerable values) =>
            new Condition(value => values.Cast<object>().Any(v => Same(value(attribute), v)));

        public static Condition In(QField field, IEnumerable values) => In(field.Attribute, values);

        /// <summary>The geometries of the two fields touch or overlap.</summary>
        public static Condition AnyInteract(QField geometry, QField other) =>
            new Condition(value => Read(value(geometry.Attribute)) is NtsGeometry a && Read(value(other.Attribute)) is NtsGeometry b && a.Intersects(b));

        /// <summary>The condition in parts small enough for one statement of the database (one part here).</summary>
        public System.Collections.Generic.IEnumerable<Condition> Split(Provider.Connection connection) => new[] { this };

        public static new Condition Equals(Attribute attribute, object other) => new Condition(value => Same(value(attribute), other));

        public static Condition operator &(Condition left, Condition right) => new Condition(value => left.test(value) && right.test(value));

        private static bool Same(object value, object other) =>
            value != null && !(value is DBNull) && other != null
            && string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture).Trim(), Convert.ToString(other, CultureInfo.InvariantCulture).Trim(), StringComparison.OrdinalIgnoreCase);

        private static NtsGeometry Read(object wkt) => wkt is string text && !string.IsNullOrWhiteSpace(text) ? new WKTReader().Read(text) : null;

        private static bool Lies(NtsGeometry geometry, NtsGeometry other) =>
            geometry != null && other != null && (Bound(other).Covers(geometry) || Bound(geometry).Covers(other));

        private static NtsGeometry Bound(NtsGeometry geometry) => geometry is IPolygonal ? geometry.Boundary : geometry;
    }
}
