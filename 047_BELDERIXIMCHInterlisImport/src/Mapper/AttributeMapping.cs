/*
 * Describes how one source attribute is carried into the target model. It may keep or change its
 * name and may carry a default value, and it writes itself as one ATTRIBUTE line of the mapping
 * text. The stored target name is null whenever it would equal the original name, so
 * KeepOriginalName, TopobaseName, IsNullMapping and ToTBM all read that one field to decide
 * whether a rename exists. Clone copies the attached comments, but Equals ignores them.
 */
using System;
using System.Linq;
using System.Text;
using Autodesk.Map.IM.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
    public class AttributeMapping : MappingBase, IEquatable<AttributeMapping>, ICloneable
    {
        private string originalName;
        /// <summary>
        /// Null means no rename; the constructor and the setter store null instead of a name that
        /// matches originalName ordinally.
        /// </summary>
        private string topobaseName;
        private string defaultValue;

        public AttributeMapping(string originalName, string topobaseName)
        {
            if (originalName == null)
                throw new ArgumentNullException("originalName");
            this.originalName = originalName;


            // A null target name is allowed and means keep the original. An empty one is rejected,
            // and one equal to the original is dropped, so new AttributeMapping("A", "A") keeps
            // the original name.
            if (topobaseName != null)
            {
                if (topobaseName.Length == 0)
                    throw new ArgumentOutOfRangeException("topobaseName");
                if (!StringComparer.Ordinal.Equals(originalName, topobaseName))
                    this.topobaseName = topobaseName;
            }
        }

        #region Properties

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
            // Setting null or the original name clears the rename; any other value, including one
            // that differs only in case, becomes the new target.
            set
            {
                if (StringComparer.Ordinal.Equals(value, originalName))
                    topobaseName = null;
                else
                    topobaseName = value;
            }
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        #endregion

        #region MappingBase Override

        public override bool IsNullMapping
        {
            // True only when the mapping neither renames nor supplies a default, so it adds
            // nothing beyond the source.
            get { return (KeepOriginalName && defaultValue == null); }
        }
        #endregion

        #region ICloneable

        public AttributeMapping Clone()
        {
            // Passing the raw field keeps null as null, so the clone keeps the original name
            // exactly when this instance does.
            var clone = new AttributeMapping(this.originalName, this.topobaseName);
            clone.CopyComments(this);
            clone.defaultValue = this.defaultValue;
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }


        #endregion

        #region IEquatable

        public bool Equals(AttributeMapping other)
        {
            if (other == null)
                return false;

            // Goes through the properties, so the effective target name is what gets compared.
            return StringComparer.Ordinal.Equals(OriginalName, other.OriginalName)
                && StringComparer.Ordinal.Equals(TopobaseName, other.TopobaseName)
                && StringComparer.Ordinal.Equals(DefaultValue, other.DefaultValue);
        }

        #endregion

        #region TBM support

        protected internal override void ToTBM(StringBuilder sb, string indention, int level)
        {
            // Comment slots 0 to 6 give seven positions between the tokens: ATTRIBUTE, the
            // original name, an optional " -> " and target, and an optional " DEFAULT " and value.
            // Slots 3 and 5 are still written when the arrow or the default is absent.
            const int numberOfCommentBlocks = 6;

            Indent(sb, indention, level);
            AppendCommentsForTMB(sb, indention, level, 0, numberOfCommentBlocks);
            sb.Append("ATTRIBUTE ");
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
            if (defaultValue == null)
            {
                AppendCommentsForTMB(sb, indention, level, 5, numberOfCommentBlocks);
            }
            else
            {
                sb.Append(" DEFAULT ");
                AppendCommentsForTMB(sb, indention, level, 5, numberOfCommentBlocks);
                AppendTBMName(sb, defaultValue);
            }
            AppendCommentsForTMB(sb, indention, level, 6, numberOfCommentBlocks);
            // Ensures each attribute ends its own line, whether or not the last comment slot
            // already ended it.
            if (!EndsWithNewline(sb))
                sb.AppendLine();
        }


        #endregion
    }
}
