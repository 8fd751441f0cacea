using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update.Xml;
using BELDERIX.IM.CH.InterlisImport.Mapper;

namespace BELDERIX.IM.CH.InterlisImport.ILI.Attributes
{
    /// <summary>
    /// An enumeration "(a, b (b1, b2), c)". Its values are the leaves in order, coded in the transfer
    /// by their index from 0 ("a" 0, "b.b1" 1, "b.b2" 2, "c" 3).
    /// </summary>
    public class Enumeration : AttributeType
    {
        /// <summary>One element of the enumeration, with the sub-elements it may have.</summary>
        public class Element : ILIBase
        {
            private readonly string name;
            private readonly List<Element> elements = new List<Element>();

            internal Element(string name)
            {
                this.name = name;
            }

            public string Name
            {
                get { return name; }
            }

            public IList<Element> Elements
            {
                get { return elements; }
            }

            protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
            {
                sb.Append(name);
                if (elements.Count != 0)
                {
                    sb.Append(" ");
                    Write(sb, elements, indention, level, withComments);
                }
            }
        }

        private readonly List<Element> elements = new List<Element>();
        private readonly Stack<List<Element>> levels = new Stack<List<Element>>();
        private bool opened;

        public Enumeration()
        {
            levels.Push(elements);
        }

        /// <summary>Adds an element at the current level.</summary>
        public Element AddElement(string name)
        {
            List<Element> current = levels.Peek();
            if (current.Exists(e => e.Name == name))
                throw new DuplicateEnumerationValueException(name);
            Element element = new Element(name);
            current.Add(element);
            return element;
        }

        /// <summary>The next elements are the sub-elements of the last added element.</summary>
        public void IncreaseLevel()
        {
            List<Element> current = levels.Peek();
            // The parser raises the level at every bracket: the outermost one opens the top level.
            if (!opened)
            {
                opened = true;
                return;
            }
            if (current.Count == 0)
                throw new InvalidOperationException();
            levels.Push((List<Element>)current[current.Count - 1].Elements);
        }

        public void DecreaseLevel()
        {
            if (levels.Count == 1)
            {
                if (!opened)
                    throw new InvalidOperationException();
                opened = false;
                return;
            }
            levels.Pop();
        }

        public IList<Element> Elements
        {
            get { return elements; }
        }

        /// <summary>The leaves with their transfer code, named by their path ("b.b1").</summary>
        public IList<KeyValuePair<long, string>> Values
        {
            get
            {
                var values = new List<KeyValuePair<long, string>>();
                AddLeaves(values, elements, null);
                return values;
            }
        }

        private static void AddLeaves(List<KeyValuePair<long, string>> values, List<Element> level, string prefix)
        {
            foreach (Element element in level)
            {
                string path = prefix == null ? element.Name : prefix + "." + element.Name;
                if (element.Elements.Count == 0)
                    values.Add(new KeyValuePair<long, string>(values.Count, path));
                else
                    AddLeaves(values, (List<Element>)element.Elements, path);
            }
        }

        /// <summary>
        /// Makes the domain table of the enumeration in the version: one row per value, its ID the
        /// transfer code, its text the value's name.
        /// </summary>
        public DomainTableNode CreateTopobaseDomain(Mapping mapping, string topobaseName, string iliName, UpdateVersionNode version)
        {
            DomainTableNode domain = new DomainTableNode();
            domain.Name = topobaseName;
            domain.Caption.Text = iliName;
            domain.Values.AddRange(Values);
            version.DomainTables.Add(domain);
            return domain;
        }

        /// <summary>A value is the transfer code or the name of a value.</summary>
        internal override bool ValidateValue(ref string value)
        {
            foreach (KeyValuePair<long, string> v in Values)
            {
                if (v.Value == value || v.Key.ToString(CultureInfo.InvariantCulture) == value)
                {
                    value = v.Key.ToString(CultureInfo.InvariantCulture);
                    return true;
                }
            }
            return false;
        }

        internal override void DescribeColumn(TableAttributeNode column)
        {
            column.Type = DataType.Integer;
            column.Precision = 10;
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Inline(sb, indention, level);
            Write(sb, elements, indention, level, withComments);
        }

        private static void Write(StringBuilder sb, List<Element> level, string indention, int indent, bool withComments)
        {
            sb.Append("(");
            for (int i = 0; i < level.Count; ++i)
            {
                if (i != 0)
                    sb.Append(", ");
                level[i].ToILI(sb, indention, indent, withComments);
            }
            sb.Append(")");
        }

        /// <summary>An enumeration as the mapping sees it: a named domain with its values.</summary>
        public class DomainForMapping : IDomain
        {
            private readonly string name;
            private readonly Enumeration enumeration;

            public DomainForMapping(string name, Enumeration enumeration)
            {
                this.name = name;
                this.enumeration = enumeration;
            }

            public string Name
            {
                get { return name; }
            }

            public IEnumerable<KeyValuePair<long, string>> Values
            {
                get { return enumeration.Values; }
            }
        }
    }
}
