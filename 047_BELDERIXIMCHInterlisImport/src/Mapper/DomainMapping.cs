/*
 * Describes whether one source domain keeps its name or is renamed in the target model, and writes
 * itself as a DOMAIN ... END DOMAIN block of the mapping text. The target field is null whenever
 * no rename exists. That null drives KeepOriginalName, IsNullMapping, Equals through TopobaseName,
 * and the optional arrow in ToTBM.
 */
using System;
using System.Linq;
using System.Text;
using Autodesk.Map.IM.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class DomainMapping : MappingBase, IEquatable<DomainMapping>, ICloneable
    {
        private string originalName;
        /// <summary>
        /// Null when the domain keeps its name; a value that matches originalName ordinally is
        /// never stored.
        /// </summary>
        private string topobaseName;

        public DomainMapping(string originalName, string topobaseName)
        {
            // A null original name is reported as out of range, the same as an empty one.
            if (String.IsNullOrEmpty(originalName))
                throw new ArgumentOutOfRangeException("originalName");
            this.originalName = originalName;


            if (topobaseName != null)
            {
                if (topobaseName.Length == 0)
                    throw new ArgumentOutOfRangeException("topobaseName");
                if (!StringComparer.Ordinal.Equals(originalName, topobaseName))
                    this.topobaseName = topobaseName;
            }
        }

        public string OriginalName
        {
            get { return originalName; }
        }

        public bool KeepOriginalName
        {
            get { return (topobaseName == null); }
        }

        public string TopobaseName
        {
            get { return (topobaseName == null) ? originalName : topobaseName; }
            // Setting null or the original name clears the rename.
            set
            {
                if (StringComparer.Ordinal.Equals(value, originalName))
                    topobaseName = null;
                else
                    topobaseName = value;
            }
        }

        #region MappingBase Overrides

        public override bool IsNullMapping
        {
            get { return (KeepOriginalName); }
        }

        #endregion

        #region TBM support

        protected internal override void ToTBM(StringBuilder sb, string indention, int level)
        {
            // Comment slots 0 to 6 interleave with the tokens DOMAIN, the original name, the
            // optional " -> " and target, END and DOMAIN.
            const int numberOfCommentBlocks = 6;

            Indent(sb, indention, level);
            AppendCommentsForTMB(sb, indention, level, 0, numberOfCommentBlocks);
            sb.Append("DOMAIN ");
            AppendCommentsForTMB(sb, indention, level, 1, numberOfCommentBlocks);
            AppendTBMName(sb, originalName);
            AppendCommentsForTMB(sb, indention, level, 2, numberOfCommentBlocks);
            if (KeepOriginalName)
            {
                AppendCommentsForTMB(sb, indention, level, 3, numberOfCommentBlocks);
            }
            else
            {
                sb.Append(" -> ");
                AppendCommentsForTMB(sb, indention, level, 3, numberOfCommentBlocks);
                AppendTBMName(sb, topobaseName);
            }
            AppendCommentsForTMB(sb, indention, level, 4, numberOfCommentBlocks);
            // If comment slot 4 ended the line, END starts a fresh indented line; otherwise a
            // single space separates it. The buffer is never empty here, because DOMAIN and the
            // name were already appended.
            if (EndsWithNewline(sb))
                Indent(sb, indention, level);
            else if (sb[sb.Length-1] != ' ')
                sb.Append(' ');
            sb.Append("END ");
            AppendCommentsForTMB(sb, indention, level, 5, numberOfCommentBlocks);
            sb.Append("DOMAIN");
            AppendCommentsForTMB(sb, indention, level, 6, numberOfCommentBlocks);
            if (!EndsWithNewline(sb))
                sb.AppendLine();
        }

#endregion

        #region IEquatable

        public bool Equals(DomainMapping other)
        {
            if (other == null)
                return false;

            // Compares effective names only; attached comments play no part.
            return StringComparer.Ordinal.Equals(OriginalName, other.OriginalName)
                && StringComparer.Ordinal.Equals(TopobaseName, other.TopobaseName);
        }

        #endregion

        #region ICloneable

        public DomainMapping Clone()
        {
            // The raw field is passed, so a kept name stays kept in the clone.
            var clone = new DomainMapping(originalName, topobaseName);
            clone.CopyComments(this);
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
