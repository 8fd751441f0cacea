/*
 * Surface attribute type: a Line written with the keyword SURFACE and reporting polygon geometry,
 * which also collects the attributes of its boundary lines. Attributes come in through Add, which
 * rejects a second one of the same name, and an optional Identifications may be set. ToILI writes
 * the line part first and then, only when there are attributes, a LINEATTR block holding them and
 * the identifications.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>
    /// SURFACE WITH (forms) VERTEX pointType ... [LINEATTR = attributes END]: a surface; its boundary
    /// lines may carry attributes (LINEATTR), which makes it a container of attributes.
    /// </summary>
    public class Surface : Line, IAttributeContainer
    {
        private readonly List<Attribute> attributes = new List<Attribute>();
        private Identifications identifications;

        public Surface(List<Shape> shapes, AttributeType pointType, string @base, double? overlap)
            : base(shapes, pointType, @base, overlap)
        { }

        public override FeatureClassType GeometryType
        {
            get { return FeatureClassType.Polygon; }
        }

        protected override string Keyword
        {
            get { return "SURFACE"; }
        }

        public Identifications Identifications
        {
            get { return identifications; }
            set { identifications = value; }
        }

        public List<Attribute> Attributes
        {
            get { return attributes; }
        }

        public void Add(Attribute attribute)
        {
            // Names are compared with ==, which is case-sensitive, so "Type" and "type" may both
            // be added.
            if (attributes.Exists(a => a.Name == attribute.Name))
                throw new DuplicateLineAttributeException(attribute.Name);
            attributes.Add(attribute);
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            base.ToILI(sb, indention, level, withComments);
            // Without line attributes nothing more is written, so identifications are left out
            // even when set.
            if (attributes.Count != 0)
            {
                sb.AppendLine();
                // Math.Abs turns a possibly negative level into a depth; LINEATTR and END sit one
                // level deeper than the surface and each attribute two, e.g. level 1 gives 2 and
                // 3.
                Indent(sb, indention, Math.Abs(level) + 1);
                sb.AppendLine("LINEATTR =");
                foreach (Attribute attribute in attributes)
                    attribute.ToILI(sb, indention, Math.Abs(level) + 2, withComments);
                if (identifications != null)
                    identifications.ToILI(sb, indention, Math.Abs(level) + 1, withComments);
                Indent(sb, indention, Math.Abs(level) + 1);
                // END ends without a line break, so the caller finishes the line.
                sb.Append("END");
            }
        }
    }
}
