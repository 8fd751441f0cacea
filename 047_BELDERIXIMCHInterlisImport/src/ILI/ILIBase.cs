using System;
using System.Collections.Generic;
using System.Text;

using Autodesk.Map.IM.Update.Xml;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
	/// <summary>
	/// Base class of all other classes of the model.
	/// </summary>
	public abstract class ILIBase
	{

		#region Internals

		/// <summary>
		/// Appends the ILI text for this ILI structure to
		/// the specified <see cref="StringBuilder"/>.
		/// </summary>
		/// <param name="sb">The string builder to append the generated ILI text to.</param>
		/// <param name="indention">The indention for one level of indention.</param>
		/// <param name="level">The indention level.</param>
		/// <param name="withComments">A value indicating whether the ILI iwht comments should be generated.</param>
		protected internal abstract void ToILI(StringBuilder sb, string indention, int level, bool withComments);

		#endregion

		/// <summary>
		/// Adds a comment to this item.
		/// Comments start with '!!'.
		/// </summary>
		/// <param name="text">The comment.</param>
		[Autodesk.Map.IM.Exception.DelegationMethod]
		public void AddComment(string text)
		{
			AddComment(CommentType.Comment, text);
		}

		/// <summary>
		/// Adds an explanation to this item.
		/// Comments start with '//'.
		/// </summary>
		/// <param name="text">The comment.</param>
		[Autodesk.Map.IM.Exception.DelegationMethod]
		public void AddExplanation(string text)
		{
			AddComment(CommentType.Explanation, text);
		}

		/// <summary>
		/// Adds a comment or explanation to this item.
		/// Comments start with '!!' and explanations with '//'.
		/// </summary>
		/// <param name="type">The type of the comment: Comment or Explanation.</param>
		/// <param name="text">The comment text.</param>
		public void AddComment(CommentType type, string text)
		{
			if (text == null)
				throw new ArgumentNullException("text");

			if (this.comments == null)
				this.comments = new List<KeyValuePair<CommentType, string>>();
			this.comments.Add(new KeyValuePair<CommentType, string>(type, text));
		}

		/// <summary>
		/// Gets a value indicating whether this item has comments.
		/// </summary>
		public bool HasComments
		{
			get { return this.comments != null && this.comments.Count > 0; }
		}

		/// <summary>
		/// Gets the comments linked to this item.
		/// </summary>
		public IList<KeyValuePair<CommentType, string>> Comments
		{
			get
			{
				if (!HasComments)
					throw new InvalidOperationException();
				return this.comments;
			}
		}

		/// <summary>
		/// Gets a ILI text representation of this ILI structure.
		/// </summary>
		/// <param name="withComments">A value indicating whether the ILI iwht comments should be generated.</param>
		public string ToILI(bool withComments)
		{
			StringBuilder sb = new StringBuilder();
			this.ToILI(sb, "  ", 0, withComments);
			return sb.ToString();
		}

		#region Protected Helpers

		/// <summary>
		/// Appends the given number of indentions to <see cref="StringBuilder"/>.
		/// </summary>
		/// <param name="sb">The string builder.</param>
		/// <param name="indention">The indention for one level of indention.</param>
		/// <param name="level">The indention level.</param>
		protected void Indent(StringBuilder sb, string indention, int level)
		{
			for (int i = 0; i < level; ++i)
				sb.Append(indention);
		}

		/// <summary>
		/// A single plain comment goes at the end of the current line: the trailing newline and
		/// spaces are removed first and " !! text" is appended. Anything else goes on lines of its
		/// own, indented two levels deeper than the item. Math.Abs is needed because inline callers
		/// pass a negated level.
		/// </summary>
		internal protected virtual void AddCommentsToIli(StringBuilder sb, string indention, int level)
		{
			if (!HasComments)
				return;
			// Checked before anything is appended; the final indent is restored only when the
			// caller was still in the middle of a line.
			bool endsWithNewline = EndsWithNewline(sb);
			// Throws IndexOutOfRangeException if the builder holds only spaces, because the
			// trimming loop reads before the start.
			if (comments.Count == 1 && comments[0].Key == CommentType.Comment)
			{
				if (endsWithNewline)
					sb.Length -= Environment.NewLine.Length;
				while (sb[sb.Length - 1] == ' ')
					sb.Length -= 1;
				string comment = comments[0].Value;
				sb.Append(" !!");
				// A space is added so "!!text" becomes "!! text"; text that already starts with
				// '!' is joined directly and stays one run of bangs.
				if (comment.Length != 0 && comment[0] != '!')
					sb.Append(' ');
				this.AppendCommentValue(sb, comment);
				sb.AppendLine();
			}
			else
			{
				if (!endsWithNewline)
				{
					while (sb[sb.Length - 1] == ' ')
						sb.Length -= 1;
					sb.AppendLine();
				}
				for (int i = 0; i < comments.Count; ++i)
				{
					KeyValuePair<CommentType, string> comment = comments[i];
					if (comment.Key == CommentType.Explanation)
					{
						Indent(sb, indention, Math.Abs(level) + 2);
						sb.Append("// ");
						this.AppendCommentValue(sb, comment.Value);
						sb.AppendLine(" //");
						sb.AppendLine();
					}
					else
					{
						Indent(sb, indention, Math.Abs(level) + 2);
						sb.Append("!!");
						if (comment.Value.Length != 0 && comment.Value[0] != '!')
							sb.Append(' ');
						this.AppendCommentValue(sb, comment.Value);
						sb.AppendLine();
					}
				}
			}
			if (!endsWithNewline)
				Indent(sb, indention, Math.Abs(level) + 1);
		}

		/// <summary>
		/// Normalises CRLF, a lone CR and a lone LF to Environment.NewLine, so a multi-line comment
		/// never contains mixed line breaks.
		/// </summary>
		protected void AppendCommentValue(StringBuilder sb, string comment)
		{
			for (int c = 0; c < comment.Length; ++c)
			{
				char ch = comment[c];
				switch (ch)
				{
					case '\r':
						int next = c + 1;
						if (next != comment.Length && comment[next] == '\n')
							++c;
						sb.AppendLine();
						break;
					case '\n':
						sb.AppendLine();
						break;
					default:
						sb.Append(ch);
						break;
				}
			}
		}

		/// <summary>
		/// Throws if the builder is shorter than Environment.NewLine.
		/// </summary>
		protected internal static bool EndsWithNewline(StringBuilder sb)
		{
			string pl = Environment.NewLine;

			for (int i = 0; i < pl.Length; ++i)
			{
				if (sb[sb.Length - pl.Length + i] != pl[i])
					return false;
			}

			return true;
		}

		/// <summary>
		/// Validates and sets the specified value or throws an <see cref="Autodesk.Map.IM.Update.Xml.ValidationException"/>
		/// if it cannot be fixed.
		/// </summary>
		/// <param name="setter">The setting delegate.</param>
		/// <param name="value">The value to validate, fix, and set.</param>
		protected void SetValueOrThrow(Action<string> setter, string value)
		{
			string fixedValue;
			while (true)
			{
				try
				{
					setter(value);
					break;
				}
				catch (Autodesk.Map.IM.Update.Xml.ValidationException ex)
				{
					if (!ex.ValidationResult.TryFixError(value, out fixedValue))
						throw;
					value = fixedValue;
					continue;
				}
			}
		}

		#endregion

		#region Nested types

		/// <summary>
		/// Identifies the type of a comment.
		/// </summary>
		public enum CommentType
		{
			/// <summary>
			/// A comment.
			/// </summary>
			Comment,
			/// <summary>
			/// An explanation.
			/// </summary>
			Explanation
		}

		/// <summary>
		/// A delegate for validating a string.
		/// </summary>
		/// <param name="value">The value to be validated.</param>
		/// <returns>A <see cref="ValidationResult"/> containing the result of the validation.</returns>
		protected delegate ValidationResult ValidateString(string value);

		#endregion

		#region Private Members

		private List<KeyValuePair<CommentType, string>> comments;

		#endregion
	}

}
