/*
 * Holds an INTERLIS transfer: named domains and views, each kept both in insertion order and in a
 * name-keyed AVL tree, plus one data model, optional derivatives, a format and an encoding. Add
 * appends a domain or view only after its name was accepted as new. The same object feeds three
 * consumers. ToILI writes the whole transfer as ILI text. CreateTopobaseStructure builds an update
 * version node from the enumeration domains and the model. The IDataModel members expose
 * enumeration domains and topics for mapping. ToILI, CreateTopobaseStructure, FindAttributeParser
 * and ValidateNames all rely on Model being set, and ToILI also needs Format and Encoding.
 */
using System;
using System.Text;

using Autodesk.Map.IM.Collections.Generic;
using EqualityComparers = Autodesk.Map.IM.Collections.Generic.EqualityComparers;
using Autodesk.Map.IM.Update.Xml;
using Autodesk.Map.IM.Data;

using BELDERIX.IM.CH.InterlisImport.Mapper;
using BELDERIX.IM.CH.InterlisImport.Structure;
using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{

	public class Transfer : ILIBase, IDataModel
	{
		string name;

		/// <summary>
		/// Maps a domain name to its node in domains, giving lookup by name while the list keeps
		/// insertion order for output.
		/// </summary>
		AVLTree<string, LinkedList<Domain>.Node> domainMapping;
		LinkedList<Domain> domains;
		DataModel model;
		Derivatives derivatives;
		AVLTree<string, LinkedList<View>.Node> viewMapping;
		LinkedList<View> views;
		Format format;
		Encoding encoding;

		#region API

		public Transfer(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");

			this.name = name;
			this.domains = new LinkedList<Domain>();
			this.domainMapping = new AVLTree<string, LinkedList<Domain>.Node>(StringComparer.InvariantCulture);
			this.views = new LinkedList<View>();
			this.viewMapping = new AVLTree<string, LinkedList<View>.Node>(StringComparer.InvariantCulture);
		}

		public string Name
		{
			get { return name; }
		}

		public void Add(Domain domain)
		{
			LinkedList<Domain>.Node node = new LinkedList<Domain>.Node(domain);
			// Put returns false for a name already present; the node reaches the list only after
			// this check passes, so a rejected duplicate never appears in Domains.
			if (!domainMapping.Put(domain.Name, node))
				throw new DuplicateDomainException(domain.Name);

			// Insert the new instance at the end of the list.
			node.InsertAsTail(domains);
		}

		public System.Collections.Generic.ICollection<Domain> Domains
		{
			get { return domains; }
		}

		public bool TryGetDomain(string name, out Domain domain)
		{
			LinkedList<Domain>.Node node;
			if (domainMapping.TryGetValue(name, out node))
			{
				domain = node.Item;
				return true;
			}
			domain = null;
			return false;
		}

		/// <summary>
		/// Resolves references in the model first and then in the derivatives, passing this
		/// transfer so both can look up its domains; an unset part is skipped.
		/// </summary>
		public void ResolveReferenceAttributes()
		{
			if (model != null)
			{
				model.ResolveReferenceAttributes(this);
			}
			if (derivatives != null)
			{
				derivatives.ResolveReferenceAttributes(this);
			}
		}

		public DataModel Model
		{
			get { return model; }
			set { model = value; }
		}

		public Derivatives Derivatives
		{
			get { return derivatives; }
			set { derivatives = value; }
		}

		public void Add(View view)
		{
			LinkedList<View>.Node node = new LinkedList<View>.Node(view);
			if (!viewMapping.Put(view.Name, node))
				throw new DuplicateViewException(view.Name);

			// Insert the new instance at the end of the list.
			node.InsertAsTail(views);
		}

		public System.Collections.Generic.ICollection<View> Views
		{
			get { return views; }
		}

		public bool TryGetView(string name, out View view)
		{
			LinkedList<View>.Node node;
			if (viewMapping.TryGetValue(name, out node))
			{
				view = node.Item;
				return true;
			}
			view = null;
			return false;
		}

		public Format Format
		{
			get { return format; }
			set { format = value; }
		}

		public Encoding Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		/// <summary>
		/// Returns null when either the topic or the table is not found in the model. The parser
		/// receives this transfer's encoding.
		/// </summary>
		public AttributeParser FindAttributeParser(string topicName, string tableName)
		{
			Topic topic;
			Table table;
			if (model.TryGetTopic(topicName, out topic) &&
				topic.TryGetTable(tableName, out table))
				return new AttributeParser(table, this.encoding);

			return null;
		}

		/// <summary>
		/// Each transfer-level domain whose type is an Enumeration becomes a Topobase domain table.
		/// Its name is the mapped TopobaseName when the mapping has an entry for the domain name,
		/// otherwise the domain's own name. The model then builds its structure into the same
		/// version node, using these tables.
		/// </summary>
		public UpdateVersionNode CreateTopobaseStructure(Mapping mapping)
		{
			if (model == null)
				throw new InvalidOperationException();

			UpdateVersionNode version = new UpdateVersionNode();
			Autodesk.Map.IM.Data.VersionNumber structureVersion = CreateStructurePlugIn.InterlisStructureVersion;
			// The structure version is copied field by field from CreateStructurePlugIn's version,
			// e.g. 2.1.3 becomes System.Version 2.1.3.
			version.Version = new System.Version(structureVersion.Major, structureVersion.Minor, structureVersion.SubVersion);
			version.Description.Text = string.Format(Properties.Resources.CreateBaseStructureForModel, model.Name);


			// Keys by object identity, so two enumerations with equal values stay separate entries
			// and the model finds a table only for the very type instance a domain used.
			HashMap<Enumeration, DomainTableNode> domainMapping = new HashMap<Enumeration, DomainTableNode>(EqualityComparers.ReferenceEqualityComparer<Enumeration>.Instance);

			foreach (Domain d in domains)
			{
				Enumeration type = d.Type as Enumeration;
				if (type != null)
				{
					string topobaseName = d.Name;

					DomainMapping mappedDomain;
					if (mapping.TryGetValue(topobaseName, out mappedDomain))
						topobaseName = mappedDomain.TopobaseName;

					DomainTableNode domainTableNode = type.CreateTopobaseDomain(mapping, topobaseName, d.Name, version);
					domainMapping.Add(type, domainTableNode);
				}
			}

			model.CreateTopobaseStructure(mapping, version, domainMapping);

			return version;
		}

		public System.Collections.Generic.List<string> ValidateNames(Mapping mapping)
		{
			return Model.ValidateNames(mapping);
		}

		#endregion

		#region Internals

		/// <summary>
		/// Writes the header, its comments, a DOMAIN block only when domains exist, the model,
		/// optional derivatives, the views, the format, the encoding and END., with a blank line
		/// before each section. A missing model or format throws InvalidOperationException after
		/// earlier sections were already appended to sb.
		/// </summary>
		protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
		{
			Indent(sb, indention, level);
			sb.Append("TRANSFER ");
			sb.Append(this.name);
			sb.AppendLine(";");

			if (withComments)
				AddCommentsToIli(sb, indention, level);

			// Domains.
			if (this.domains.Count > 0)
			{
				sb.AppendLine();
				Indent(sb, indention, level);
				sb.AppendLine("DOMAIN");
				foreach (Domain domain in this.domains)
					domain.ToILI(sb, indention, level + 1, withComments);
			}

			// Model.
			if (this.model == null)
				throw new InvalidOperationException();
			sb.AppendLine();
			this.model.ToILI(sb, indention, level, withComments);

			// Derivatives.
			if (this.derivatives != null)
			{
				sb.AppendLine();
				this.derivatives.ToILI(sb, indention, level, withComments);
			}

			// Views.
			if (this.views.Count > 0)
			{
				sb.AppendLine();
				foreach (View view in this.views)
					view.ToILI(sb, indention, level, withComments);
			}

			// Format.
			if (this.format == null)
				throw new InvalidOperationException();
			sb.AppendLine();
			this.format.ToILI(sb, indention, level, withComments);

			// Encoding.
			sb.AppendLine();
			this.encoding.ToILI(sb, indention, level, withComments);
			
			sb.AppendLine();
			Indent(sb, indention, level);
			sb.AppendLine("END.");
		}

		#endregion

		#region IDataModel Members

		/// <summary>
		/// Reports the model's name, not the transfer's, so it needs Model to be set.
		/// </summary>
		string IDataModel.Name
		{
			get { return this.model.Name; }
		}

		/// <summary>
		/// Yields enumeration domains other than HorizAlignment and VertAlignment: first those of
		/// the transfer, then those of the model. A model domain is skipped when the transfer has
		/// one with the same name, so the transfer-level domain hides it. Each enumeration gets a
		/// fresh DomainForMapping wrapper on every enumeration.
		/// </summary>
		System.Collections.Generic.IEnumerable<IDomain> IDataModel.Domains
		{
			get
			{
				foreach (Domain d in this.domains)
				{
					AttributeType type = d.Type;
					if (type is Enumeration &&
						!(type is HorizAlignment) &&
						!(type is VertAlignment))
					{
						yield return new Enumeration.DomainForMapping(d.Name, (Enumeration)type);
					}
				}
				if (this.model != null)
				{
					foreach (Domain d in this.model.Domains)
					{
						AttributeType type = d.Type;
						Domain tmpDomain;
						if (type is Enumeration && !TryGetDomain(d.Name, out tmpDomain) &&
							!(type is HorizAlignment) &&
							!(type is VertAlignment))
						{
							yield return new Enumeration.DomainForMapping(d.Name, (Enumeration)type);
						}
					}
				}
			}
		}

		/// <summary>
		/// Empty when no model is set.
		/// </summary>
		System.Collections.Generic.IEnumerable<ITopic> IDataModel.Topics
		{
			get
			{
				if (this.model != null)
				{
					foreach (Topic t in this.model.Topics)
						yield return t;
				}
			}
		}

		#endregion
	}
}
