using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
using BELDERIX.IM.CH.InterlisImport.Mapper;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    /// <summary>
    /// An attribute of a table (or of a line's LINEATTR): name, type, OPTIONAL and the explanation
    /// (consistency condition) written after the type.
    /// </summary>
    public class Attribute : ILIBase, IAttribute
    {
        private readonly string name;
        private readonly AttributeType type;
        private readonly bool isOptional;
        private readonly string explanation;

        public Attribute(string name, AttributeType type, bool isOptional, string explanation)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            if (type == null)
                throw new ArgumentNullException("type");
            this.name = name;
            this.type = type;
            this.isOptional = isOptional;
            this.explanation = explanation;
        }

        public string Name
        {
            get { return name; }
        }

        public AttributeType Type
        {
            get { return type; }
        }

        public bool IsOptional
        {
            get { return isOptional; }
        }

        public string Explanation
        {
            get { return explanation; }
        }

        /// <summary>The type with domain references followed to the type they name.</summary>
        internal AttributeType ResolvedType
        {
            get
            {
                AttributeType t = type;
                while (t is DomainReference && ((DomainReference)t).IsResolved)
                    t = ((DomainReference)t).Referenced.Type;
                return t;
            }
        }

        /// <summary>
        /// Writes a value read from the transfer into the feature's attribute: a coordinate as a point,
        /// a date (yyyymmdd) as a date, any other value as it is. An undefined value takes the mapping's
        /// default value, checked against the type (an unfit default leaves the attribute empty).
        /// </summary>
        public void AssignTopobaseValue(TBConnection connection, Autodesk.Map.IM.Data.Attribute topobaseAttribute, object value, string defaultValue)
        {
            if (value == null && defaultValue != null)
            {
                string checkedValue = defaultValue;
                if (ResolvedType.ValidateValue(ref checkedValue))
                    value = checkedValue;
            }

            double[] coordinates = value as double[];
            if (coordinates != null && coordinates.Length >= 2)
                value = new Autodesk.Map.IM.Graphic.Point(coordinates[0], coordinates[1]);
            else if (value is string && ResolvedType is Date)
                value = DateTime.ParseExact((string)value, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

            topobaseAttribute.Value = value;
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Indent(sb, indention, level);
            sb.Append(name);
            sb.Append(": ");
            if (isOptional)
                sb.Append("OPTIONAL ");
            type.ToILI(sb, indention, -Math.Abs(level), withComments);
            if (explanation != null)
            {
                sb.Append(" // ");
                sb.Append(explanation);
                sb.Append(" //");
            }
            sb.AppendLine(";");
            if (withComments)
                AddCommentsToIli(sb, indention, level);
        }

        #region IAttribute Members

        /// <summary>The geometry of the attribute for the mapping; None for a plain value (as the mapping pages read it).</summary>
        FeatureClassType IAttribute.Type
        {
            get { return ResolvedType.GeometryType == FeatureClassType.Attribute ? FeatureClassType.None : ResolvedType.GeometryType; }
        }

        /// <summary>Geometry attributes take no default value.</summary>
        public bool SupportsDefaultValue
        {
            get { return ResolvedType.GeometryType == FeatureClassType.Attribute; }
        }

        public bool ValidateDefaultValue(ref string defaultValue)
        {
            if (string.IsNullOrEmpty(defaultValue))
                return true;
            return ResolvedType.ValidateValue(ref defaultValue);
        }

        public List<KeyValuePair<string, string>> CreateDefaultValuesMap(TBConnection connection)
        {
            var map = new List<KeyValuePair<string, string>>();
            Enumeration enumeration = ResolvedType as Enumeration;
            if (enumeration != null)
            {
                foreach (KeyValuePair<long, string> value in enumeration.Values)
                    map.Add(new KeyValuePair<string, string>(value.Key.ToString(System.Globalization.CultureInfo.InvariantCulture), value.Value));
            }
            return map;
        }

        #endregion
    }
}
