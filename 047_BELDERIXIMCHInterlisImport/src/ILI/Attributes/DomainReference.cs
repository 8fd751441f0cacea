/*
 * Stands for an attribute type written as the name of a domain. The name is fixed at construction;
 * once a resolving pass sets Referenced, the geometry type, point type, value checks and column
 * description all come from the referenced domain's type. Before that, it acts as a plain
 * attribute with no point type, accepts any value and lets the base class describe the column.
 * Written back as ILI, it is only the name.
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
    /// A type given by the name of a domain; resolved to the domain once the model is read.
    /// </summary>
    public class DomainReference : AttributeType
    {
        private readonly string referencedName;
        private Domain referenced;

        public DomainReference(string referencedName)
        {
            if (referencedName == null)
                throw new ArgumentNullException("referencedName");
            this.referencedName = referencedName;
        }

        public string ReferencedName
        {
            get { return referencedName; }
        }

        public Domain Referenced
        {
            get { return referenced; }
            set { referenced = value; }
        }

        public bool IsResolved
        {
            get { return referenced != null; }
        }

        public override FeatureClassType GeometryType
        {
            get { return referenced != null ? referenced.Type.GeometryType : FeatureClassType.Attribute; }
        }

        public override AttributeType PointType
        {
            get { return referenced != null ? referenced.Type.PointType : null; }
        }

        internal override bool ValidateValue(ref string value)
        {
            // Unresolved, every value passes; resolved, the domain's type decides and, as value is
            // passed by ref, may rewrite it.
            return referenced == null || referenced.Type.ValidateValue(ref value);
        }

        internal override void DescribeColumn(TableAttributeNode column)
        {
            // The column is described by the domain's type only after resolving, so an unresolved
            // reference gets the base description.
            if (referenced != null)
                referenced.Type.DescribeColumn(column);
            else
                base.DescribeColumn(column);
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            sb.Append(referencedName);
        }
    }
}
