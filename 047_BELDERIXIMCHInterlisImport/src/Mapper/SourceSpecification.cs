/*
 * Holds the optional name of the mapping's source and writes it as one SOURCE line of the mapping
 * text. A null name makes it a null mapping and is written as UNKNOWN. Equals compares only the
 * name, ordinally, while Clone copies both the name and the comments.
 */
using System;
using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class SourceSpecification : MappingBase, IEquatable<SourceSpecification>, ICloneable
    {
        private string name;

        public SourceSpecification()
        { }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        #region MappingBase Overrides

        public override bool IsNullMapping
        {
            get
            {
                return name == null;
            }
        }

        #endregion

        #region IEquatable

        public bool Equals(SourceSpecification other)
        {
            if (other == null)
                return false;

            return StringComparer.Ordinal.Equals(this.name, other.name);
        }

        #endregion

        #region ICloneable

        public SourceSpecification Clone()
        {
            var clone = new SourceSpecification();
            clone.CopyComments(this);
            clone.name = this.name;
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
            Indent(sb, indention, level);
            // Comment slots 0 to 2 surround the SOURCE keyword and the name.
            AppendCommentsForTMB(sb, indention, level, 0, 2);
            sb.Append("SOURCE ");
            AppendCommentsForTMB(sb, indention, level, 1, 2);
            // A missing name is written as the bare word UNKNOWN instead of going through
            // AppendTBMName.
            if (name == null)
                sb.Append("UNKNOWN");
            else
                AppendTBMName(sb, name);
            AppendCommentsForTMB(sb, indention, level, 2, 2);
            // Ends the line only if the last comment slot did not already do so.
            if (!EndsWithNewline(sb))
                sb.AppendLine();
        }

        #endregion
    }
}
