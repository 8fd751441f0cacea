/*
 * Holds one named DERIVATIVES section with its domains and topics, each kept unique by name, and
 * writes it back as ILI. After reading, ResolveReferenceAttributes links the derived tables'
 * domain references, looking first among the section's own domains and handing everything else to
 * the transfer's model, or to a new model named after the section when the transfer has none.
 * ToILI writes the header, an optional DOMAIN block, the topics one level deeper and the closing
 * END line.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    /// <summary>
    /// The DERIVATIVES section of a transfer: domains and topics derived from the model.
    /// </summary>
    public class Derivatives : ILIBase
    {
        private readonly string name;
        private readonly List<Domain> domains = new List<Domain>();
        private readonly List<Topic> topics = new List<Topic>();

        public Derivatives(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public void Add(Domain domain)
        {
            // A second domain of the same name throws, so Domains never holds two of one name; ==
            // compares ordinally and case-sensitively.
            if (domains.Exists(d => d.Name == domain.Name))
                throw new DuplicateDomainException(domain.Name);
            domains.Add(domain);
        }

        public void Add(Topic topic)
        {
            // Topics follow the same rule as domains: a repeated name throws
            // DuplicateTopicException.
            if (topics.Exists(t => t.Name == topic.Name))
                throw new DuplicateTopicException(topic.Name);
            topics.Add(topic);
        }

        public IList<Domain> Domains
        {
            get { return domains; }
        }

        public IList<Topic> Topics
        {
            get { return topics; }
        }

        /// <summary>
        /// Resolves the references of the derived tables' attributes: a domain is looked up among the
        /// derived domains first, then as the model does (transfer, model, topic).
        /// </summary>
        internal void ResolveReferenceAttributes(Transfer transfer)
        {
            // With no model in the transfer, a DataModel named after this section still lets
            // ResolveAttributeType run for every attribute.
            DataModel model = transfer.Model ?? new DataModel(name);
            foreach (Topic topic in topics)
            {
                foreach (Table table in topic.Tables)
                {
                    foreach (Attribute attribute in table.Attributes)
                    {
                        Attributes.DomainReference reference = attribute.Type as Attributes.DomainReference;
                        // Only DomainReference types are looked up here; for any other type, and
                        // for a reference whose name is not a derived domain, domain stays null
                        // and the model resolves the type.
                        Domain domain = reference == null ? null : domains.Find(d => d.Name == reference.ReferencedName);
                        // A derived domain shadows any domain of the same name in the model or
                        // topic, since the model is asked only when none is found here.
                        if (domain != null)
                            reference.Referenced = domain;
                        else
                            model.ResolveAttributeType(attribute.Type, transfer, topic);
                    }
                }
            }
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Indent(sb, indention, level);
            sb.Append("DERIVATIVES ");
            sb.AppendLine(name);
            // Comments follow the header line directly, before the domains.
            if (withComments)
                AddCommentsToIli(sb, indention, level);
            if (domains.Count != 0)
            {
                sb.AppendLine();
                Indent(sb, indention, level);
                sb.AppendLine("DOMAIN");
                foreach (Domain domain in domains)
                    domain.ToILI(sb, indention, level + 1, withComments);
            }
            foreach (Topic topic in topics)
            {
                sb.AppendLine();
                // Each topic is preceded by an empty line and written one level deeper than the
                // header.
                topic.ToILI(sb, indention, level + 1, withComments);
            }
            Indent(sb, indention, level);
            sb.Append("END ");
            sb.Append(name);
            // The closing line reads END, the section name and a full stop, e.g. "END Derived."
            // for the name Derived.
            sb.AppendLine(".");
        }
    }
}
