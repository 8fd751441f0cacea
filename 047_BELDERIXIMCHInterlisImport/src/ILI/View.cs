/*
 * Describes an INTERLIS view as constraints grouped by topic name and then by table name. Both
 * levels are AVL trees ordered with InvariantCulture, so ToILI writes topics and tables in sorted
 * order, and each table's constraints in the order they were added. ViewConstraint is the abstract
 * base for one constraint on a named attribute, and its subclasses supply ToILI.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Autodesk.Map.IM.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
	public class View : ILIBase
	{
		string name;

		// topic -> table -> list of ViewConstraint
		AVLTree<string, ITbDictionary<string, List<ViewConstraint>>> constraints;

		#region API

		public View(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			this.name = name;

			this.constraints = new AVLTree<string, ITbDictionary<string, List<ViewConstraint>>>(StringComparer.InvariantCulture);
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Creates the topic and table levels on first use and appends the constraint; duplicates
		/// are kept.
		/// </summary>
		public void AddConstraint(string topicName, string tableName, ViewConstraint constraint)
		{
			ITbDictionary<string, List<ViewConstraint>> topicDic;
			if (!this.constraints.TryGetValue(topicName, out topicDic))
			{
				topicDic = new AVLTree<string, List<ViewConstraint>>(StringComparer.InvariantCulture);
				this.constraints.Add(topicName, topicDic);
			}

			List<ViewConstraint> constraints;
			if (!topicDic.TryGetValue(tableName, out constraints))
			{
				constraints = new List<ViewConstraint>();
				topicDic.Add(tableName, constraints);
			}

			constraints.Add(constraint);
		}

		public ITbDictionary<string, ITbDictionary<string, List<ViewConstraint>>> Constraints
		{
			get { return this.constraints; }
		}

		/// <summary>
		/// Returns null when the topic or table is missing; otherwise it returns the stored list
		/// itself, so changes to it change the view.
		/// </summary>
		public List<ViewConstraint> FindConstraints(string topicName, string tableName)
		{
			ITbDictionary<string, List<ViewConstraint>> topicDic;
			List<ViewConstraint> result;
			if (this.constraints.TryGetValue(topicName, out topicDic) &&
				topicDic.TryGetValue(tableName, out result))
				return result;
			return null;
		}

		#endregion

		protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
		{
			Indent(sb, indention, level);
			sb.Append("VIEW ");
			sb.AppendLine(this.name);
			
			if (withComments)
				AddCommentsToIli(sb, indention, level);

			foreach (KeyValuePair<string, ITbDictionary<string, List<ViewConstraint>>> topicEntry in this.constraints)
			{
				string topicName = topicEntry.Key;
				foreach (KeyValuePair<string, List<ViewConstraint>> tableEntry in topicEntry.Value)
				{
					Indent(sb, indention, level + 1);
					sb.Append(topicName);
					sb.Append('.');
					sb.Append(tableEntry.Key);
					sb.Append(": ");
					List<ViewConstraint> constraints = tableEntry.Value;
					foreach (ViewConstraint constraint in constraints)
					{
						// Passes the level negated (2 becomes -2, 0 stays 0). AddCommentsToIli
						// indents with its absolute value, so comment depth still follows the
						// nesting.
						constraint.ToILI(sb, indention, level >= 0 ? -level : level, withComments);
						sb.Append(", ");
					}
					// Removes the ", " after the last constraint. A list created through
					// AddConstraint always holds at least one constraint, so this never cuts into
					// the "topic.table: " prefix.
					sb.Length -= 2;
					sb.AppendLine(";");
				}
			}

			Indent(sb, indention, level);
			sb.Append("END ");
			sb.Append(this.name);
			sb.AppendLine(".");
		}
	}

	public abstract class ViewConstraint : ILIBase
	{
		string attributeName;

		protected ViewConstraint(string attributeName)
		{
			if (attributeName == null)
				throw new ArgumentNullException("attributeName");
			this.attributeName = attributeName;
		}

		public string AttributeName
		{
			get { return this.attributeName; }
		}
	}
}
