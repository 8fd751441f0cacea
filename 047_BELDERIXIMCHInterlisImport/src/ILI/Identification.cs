using System;
using System.Collections.Generic;
using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    /// <summary>
    /// One identification (IDENT) of a table: the attributes whose values together identify a row.
    /// </summary>
    public class Identification : ILIBase
    {
        private readonly List<Attribute> attributes = new List<Attribute>();

        /// <summary>
        /// Looks each name up among the container's attributes; a name that is not there, or that
        /// stands twice, throws.
        /// </summary>
        public Identification(IAttributeContainer container, List<string> attributeNames)
        {
            if (container == null)
                throw new ArgumentNullException("container");
            if (attributeNames == null)
                throw new ArgumentNullException("attributeNames");

            foreach (string name in attributeNames)
            {
                Attribute found = container.Attributes.Find(a => a.Name == name);
                if (found == null)
                    throw new AttributeNotFoundException(name);
                if (attributes.Contains(found))
                    throw new DuplicateAttributeInIdentificationException(name);
                attributes.Add(found);
            }
        }

        public IList<Attribute> Attributes
        {
            get { return attributes; }
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Indent(sb, indention, level);
            for (int i = 0; i < attributes.Count; ++i)
            {
                if (i != 0)
                    sb.Append(", ");
                sb.Append(attributes[i].Name);
            }
            sb.AppendLine(";");
            if (withComments)
                AddCommentsToIli(sb, indention, level);
        }

        /// <summary>
        /// Orders identifications by their attribute names, name by name.
        /// </summary>
        public class Comparer : IComparer<Identification>
        {
            public static readonly Comparer Instance = new Comparer();

            public int Compare(Identification x, Identification y)
            {
                int n = Math.Min(x.attributes.Count, y.attributes.Count);
                for (int i = 0; i < n; ++i)
                {
                    int c = string.CompareOrdinal(x.attributes[i].Name, y.attributes[i].Name);
                    if (c != 0)
                        return c;
                }
                return x.attributes.Count.CompareTo(y.attributes.Count);
            }
        }
    }
}
