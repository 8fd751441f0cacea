/*
 * Reference attribute type "-> Name" naming another table. The name is set at construction and the
 * Table is set later by the resolving code; IsResolved tells whether that has happened.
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
    /// A reference to a row of another table of the topic (-> Table); resolved once the model is read.
    /// The column holds the referenced feature's FID.
    /// </summary>
    public class TableReference : AttributeType
    {
        private readonly string referencedName;
        private Table referenced;

        public TableReference(string referencedName)
        {
            if (referencedName == null)
                throw new ArgumentNullException("referencedName");
            this.referencedName = referencedName;
        }

        public string ReferencedName
        {
            get { return referencedName; }
        }

        public Table Referenced
        {
            get { return referenced; }
            set { referenced = value; }
        }

        public bool IsResolved
        {
            get { return referenced != null; }
        }

        internal override bool ValidateValue(ref string value)
        {
            // Every value is rejected, resolved or not, so no reference value passes this check.
            return false;
        }

        internal override void DescribeColumn(TableAttributeNode column)
        {
            // An integer column of precision 10, the same whatever table is referenced.
            column.Type = DataType.Integer;
            column.Precision = 10;
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            // Written with the arrow and a space, e.g. "-> Building" for the name Building.
            sb.Append("-> ");
            sb.Append(referencedName);
        }
    }
}
