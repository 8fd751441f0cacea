using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.Map.IM.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Mapper {
	/// <summary>
	/// A topic mapping specifies what to do with a certain topic.
	/// </summary>
	public class TopicMapping : MappingBase, IEquatable<TopicMapping>, ICloneable {
		/// <summary>
		/// The original name of the topic (also the default target name).
		/// </summary>
		private String originalName;

		/// <summary>
		/// The target name, or <c>null</c> to use the original name.
		/// </summary>
		private String topobaseName;

		/// <summary>
		/// Mappings to apply to domains in the topic.
		/// </summary>
		private AVLTree<String, DomainMapping> domains;

		/// <summary>
		/// Mappings to apply to tables in the topic.
		/// </summary>
		private AVLTree<String, TableMapping> tables;
		
		/// <summary>
		/// Creates a new topic mapping, given the original name and target name of the topic.
		/// </summary>
		/// <param name="originalName">name of the topic in the input file, mustn't be <c>null</c>.</param>
		/// <param name="topobaseName">name of the topic in the output database, mustn't be empty,
		///   can be <c>null</c> to keep the name unchanged.</param>
		public TopicMapping(String originalName, String topobaseName) {
			// An empty original name is rejected as out of range like a missing one, so every
			// mapping has a usable key for the domain and table trees of its parent.
			if (String.IsNullOrEmpty(originalName)) {
				throw new ArgumentOutOfRangeException("originalName");
			}
			this.originalName = originalName;
			if (topobaseName != null) {
				if (topobaseName.Length == 0) {
					throw new ArgumentOutOfRangeException("topobaseName");
				}
				// A target name equal to the original is stored as null, so ("A", "A") behaves
				// exactly like ("A", null): KeepOriginalName stays true and no "->" part is
				// written.
				if (!String.Equals(originalName, topobaseName, StringComparison.Ordinal)) {
					this.topobaseName = topobaseName;
				}
			}
            // Nested mappings are looked up with culture-invariant comparison, while topic names
            // are compared ordinally here and in Equals.
            domains = new AVLTree<String, DomainMapping>(StringComparer.InvariantCulture);
            tables = new AVLTree<String, TableMapping>(StringComparer.InvariantCulture);
		}

		/// <summary>
		/// Returns the name of the topic in the input file.
		/// </summary>
		public String OriginalName {
			get {
				return originalName;
			}
		}

		/// <summary>
		/// <c>true</c> if the topic shouldn't be renamed, <c>false</c> otherwise.
		/// </summary>
		public bool KeepOriginalName {
			get {
				return (topobaseName == null);
			}
		}

		/// <summary>
		/// Returns the name of the topic in the output database.
		/// </summary>
		public String TopobaseName {
			get {
				if (topobaseName == null) {
					return originalName;
				}
				return topobaseName;
			}
			set {
				// Assigning the original name clears the rename, keeping the rule from the
				// constructor that a stored target name always differs from the original.
				if (String.Equals(value, originalName, StringComparison.Ordinal)) {
					topobaseName = null;
				} else {
					topobaseName = value;
				}
			}
		}

		/// <summary>
		/// Gets all domain mappings in this topic.
		/// </summary>
		public ICollection<DomainMapping> Domains {
			get {
				return domains.Values;
			}
		}

		/// <summary>
		/// Adds a mapping for a domain to this topic.
		/// </summary>
		/// <param name="domain">domain mapping to add.</param>
		public void Add(DomainMapping domain) {
			// A second domain mapping with the same original name is rejected with an exception.
			if (!domains.Put(domain.OriginalName, domain)) {
				throw new DuplicateDomainMappingException(domain.OriginalName);
			}
		}

		/// <summary>
		/// Gets an existing domain mapping.
		/// </summary>
		/// <param name="name">name of the domain mapping to get.</param>
		/// <param name="domain">receives the domain mapping, if it has been defined, otherwise <c>null</c>.</param>
		/// <returns><c>true</c> if the mapping exists, <c>false</c> otherwise.</returns>
		public bool TryGetValue(String name, out DomainMapping domain) {
			// Domains and tables sit in separate trees, so one name can map both a domain and a
			// table; the out parameter type picks the tree.
			return domains.TryGetValue(name, out domain);
		}

		/// <summary>
		/// Removes a domain mapping from the topic.
		/// </summary>
		/// <param name="name">name of the original domain to remove the mapping from.</param>
		/// <returns><c>true</c> if an existing mapping has been removed, <c>false</c> otherwise.</returns>
		public bool RemoveDomain(String name) {
			return domains.Remove(name);
		}

		/// <summary>
		/// Gets all table mappings in this topic.
		/// </summary>
		public ICollection<TableMapping> Tables {
			get {
				return tables.Values;
			}
		}

		/// <summary>
		/// Adds a mapping for a table to this topic.
		/// </summary>
		/// <param name="table">table mapping to add.</param>
		public void Add(TableMapping table) {
			if (!tables.Put(table.OriginalName, table)) {
				throw new DuplicateTableMappingException(table.OriginalName);
			}
		}

		/// <summary>
		/// Gets an existing table mapping.
		/// </summary>
		/// <param name="name">name of the table mapping to get.</param>
		/// <param name="table">receives the table mapping, if it has been defined, otherwise <c>null</c>.</param>
		/// <returns><c>true</c> if the mapping exists, <c>false</c> otherwise.</returns>
		public bool TryGetValue(String name, out TableMapping table) {
			return tables.TryGetValue(name, out table);
		}

		/// <summary>
		/// Removes a table mapping from the topic.
		/// </summary>
		/// <param name="name">name of the original table to remove the mapping from.</param>
		/// <returns><c>true</c> if an existing mapping has been removed, <c>false</c> otherwise.</returns>
		public bool RemoveTable(String name) {
			return tables.Remove(name);
		}

		/// <summary>
		/// <c>true</c> if this mapping doesn't exclude or change the default behaviour, <c>false</c> otherwise.
		/// </summary>
		public override bool IsNullMapping {
			get {
				// A renamed topic is never a null mapping; otherwise every nested mapping must be
				// one, and a topic with no nested mappings is one.
				if (!KeepOriginalName) {
					return false;
				}
				foreach (DomainMapping domainMapping in domains.Values) {
					if (!domainMapping.IsNullMapping) {
						return false;
					}
				}
				foreach (TableMapping tableMapping in tables.Values) {
					if (!tableMapping.IsNullMapping) {
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Serializes the mapping to the end of the string builder.
		/// </summary>
		/// <param name="sb">output string builder, assumed to be at the beginning of a line.</param>
		/// <param name="indention">String to use for one level of indention.</param>
		/// <param name="level">indention level according to which to indent the output.</param>
		protected internal override void ToTBM(StringBuilder sb, string indention, int level) {
			// Comment slots 0 to 7 lie around the words TOPIC, name, arrow, END and TOPIC, and
			// every call passes the same count.
			int commentsCount = 7;

			Indent(sb, indention, level);
			AppendCommentsForTMB(sb, indention, level, 0, commentsCount);
			sb.Append("TOPIC ");
			AppendCommentsForTMB(sb, indention, level, 1, commentsCount);
			AppendTBMName(sb, originalName);
			AppendCommentsForTMB(sb, indention, level, 2, commentsCount);
			// Slot 3 is written in both branches, so a comment stored there is kept whether or not
			// the topic is renamed.
			if (KeepOriginalName) {
				AppendCommentsForTMB(sb, indention, level, 3, commentsCount);
			} else {
				sb.Append(" -> ");
				AppendCommentsForTMB(sb, indention, level, 3, commentsCount);
				AppendTBMName(sb, topobaseName);
			}
			AppendCommentsForTMB(sb, indention, level, 4, commentsCount);
			// Nested mappings start on a new line, one level deeper, with all domains before all
			// tables, each group in key order.
			if (domains.Count != 0 || tables.Count != 0) {
				StartOnNewLine(sb);
				foreach (DomainMapping domainMapping in domains.Values) {
					domainMapping.ToTBM(sb, indention, level + 1);
				}
				foreach (TableMapping tableMapping in tables.Values) {
					tableMapping.ToTBM(sb, indention, level + 1);
				}
			}
			// END either goes indented on its own line after nested output or is separated from
			// the preceding text by exactly one space.
			if (EndsWithNewline(sb)) {
				Indent(sb, indention, level);
			} else if (sb[sb.Length - 1] != ' ') {
				sb.Append(' ');
			}
			AppendCommentsForTMB(sb, indention, level, 5, commentsCount);
			sb.Append("END ");
			AppendCommentsForTMB(sb, indention, level, 6, commentsCount);
			sb.Append("TOPIC");
			AppendCommentsForTMB(sb, indention, level, 7, commentsCount);
			// The output always ends with a newline, so the next mapping starts at the beginning
			// of a line as ToTBM expects.
			if (!EndsWithNewline(sb)) {
				sb.AppendLine();
			}
		}

		public TopicMapping Clone() {
			// Passing the stored target name, which may be null, keeps the rename state; nested
			// mappings are cloned one by one into trees with the same comparer.
			TopicMapping clone = new TopicMapping(originalName, topobaseName);
			clone.CopyComments(this);
			clone.domains = new AVLTree<string, DomainMapping>(domains.Comparer);
			foreach (KeyValuePair<String, DomainMapping> domainEntry in domains) {
				clone.domains.Add(domainEntry.Key, domainEntry.Value.Clone());
			}
			clone.tables = new AVLTree<string, TableMapping>(tables.Comparer);
			foreach (KeyValuePair<String, TableMapping> tableEntry in tables) {
				clone.tables.Add(tableEntry.Key, tableEntry.Value.Clone());
			}
			return clone;
		}

		object ICloneable.Clone() {
			return Clone();
		}

		/// <summary>
		/// Target names are compared through TopobaseName, so the effective names count; comments
		/// take no part in the comparison.
		/// </summary>
		public bool Equals(TopicMapping other) {
			if (other == null) {
				return false;
			}
			if (!String.Equals(OriginalName, other.OriginalName, StringComparison.Ordinal)) {
				return false;
			}
			if (!String.Equals(TopobaseName, other.TopobaseName, StringComparison.Ordinal)) {
				return false;
			}
			if (domains.Count != other.domains.Count || tables.Count != other.tables.Count) {
				return false;
			}
			foreach (KeyValuePair<string, DomainMapping> domainEntry in domains) {
				DomainMapping otherDomain;
				if (!other.domains.TryGetValue(domainEntry.Key, out otherDomain) || !domainEntry.Value.Equals(otherDomain)) {
					return false;
				}
			}
			foreach (KeyValuePair<string, TableMapping> tableEntry in tables) {
				TableMapping otherTable;
				if (!other.tables.TryGetValue(tableEntry.Key, out otherTable) || !tableEntry.Value.Equals(otherTable)) {
					return false;
				}
			}
			return true;
		}
	}
}
