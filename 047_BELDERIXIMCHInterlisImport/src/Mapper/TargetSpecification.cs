/*
 * Holds the optional name of the mapping's target and writes it as one TARGET line of the mapping
 * text. While the name is null the specification counts as a null mapping and is written as
 * UNKNOWN. Equality looks only at the name, ordinally, and a clone carries over both the name and
 * the comments.
 */
using System;
using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class TargetSpecification : MappingBase, IEquatable<TargetSpecification>, ICloneable
    {
        private string name;

        public TargetSpecification()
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

        public bool Equals(TargetSpecification other)
        {
            if (other == null)
                return false;

            return StringComparer.Ordinal.Equals(this.name, other.name);
        }

        #endregion

        #region ICloneable

        public TargetSpecification Clone()
        {
            var clone = new TargetSpecification();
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
            // Comment slots 0 to 2 surround the TARGET keyword and the name.
            AppendCommentsForTMB(sb, indention, level, 0, 2);
            sb.Append("TARGET ");
            AppendCommentsForTMB(sb, indention, level, 1, 2);
            // With no name, the bare word UNKNOWN is written instead of calling AppendTBMName.
            if (name == null)
                sb.Append("UNKNOWN");
            else
                AppendTBMName(sb, name);
            AppendCommentsForTMB(sb, indention, level, 2, 2);
            // A line break is added only if the final comment slot left the line open.
            if (!EndsWithNewline(sb))
                sb.AppendLine();
        }

        #endregion
    }
}
