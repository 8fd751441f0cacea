/*
 * Maps one source value to one target name and writes the pair as a single VALUE line of the
 * mapping text. The constructor and both setters reject null, so neither string is ever null.
 * IsNullMapping is always false, because every value mapping states a target.
 */
using System;
using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class ValueMapping : MappingBase, IEquatable<ValueMapping>, ICloneable
    {
        private string value;
        private string topobaseName;

        public ValueMapping(string value, string topobaseName)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            if (topobaseName == null)
                throw new ArgumentNullException("topobaseName");

            this.value = value;
            this.topobaseName = topobaseName;
        }

        public string Value
        {
            get { return value; }
            set
            {
                // Here value is the setter argument and this.value is the field; a null argument
                // is rejected before the field changes.
                if (value == null)
                    throw new ArgumentNullException("value");

                this.value = value;
            }
        }

        public string TopobaseName
        {
            get { return topobaseName; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                topobaseName = value;
            }
        }

        #region MappingBase Overrides

        public override bool IsNullMapping
        {
            get { return false; }
        }

        #endregion

        #region IEquatable

        public bool Equals(ValueMapping other)
        {
            if (other == null)
                return false;
            // Both strings must match ordinally; attached comments are ignored.
            return StringComparer.Ordinal.Equals(this.Value, other.Value) && StringComparer.Ordinal.Equals(this.TopobaseName, other.TopobaseName);
        }

        #endregion

        #region ICloneable

        public ValueMapping Clone()
        {
            // Copies the strings and the attached comments; the constructor's null checks pass,
            // since the fields are never null.
            var clone = new ValueMapping(value, topobaseName);
            clone.CopyComments(this);
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        #region TBM support

        protected internal override void ToTBM(StringBuilder sb, string indention, int level)
        {
            // Comment slots 0 to 4 interleave with VALUE, the source value, the " -> " arrow and
            // the target name.
            const int numberOfCommentBlocks = 4;

            Indent(sb, indention, level);
            AppendCommentsForTMB(sb, indention, level, 0, numberOfCommentBlocks);
            sb.Append("VALUE ");
            AppendCommentsForTMB(sb, indention, level, 1, numberOfCommentBlocks);
            AppendTBMName(sb, value);
            AppendCommentsForTMB(sb, indention, level, 2, numberOfCommentBlocks);
            sb.Append(" -> ");
            AppendCommentsForTMB(sb, indention, level, 3, numberOfCommentBlocks);
            AppendTBMName(sb, topobaseName);
            AppendCommentsForTMB(sb, indention, level, 4, numberOfCommentBlocks);
            // Ends the line unless the final comment slot already did.
            if (!EndsWithNewline(sb))
                sb.AppendLine();
        }

        #endregion
    }
}
