/*
 * Base for every node of a mapping document. It holds the node's comments and provides the helpers
 * subclasses use when writing the text format through ToTBM. Each comment carries a Position:
 * AppendCommentsForTMB writes the comments for one position, so a node can place some before its
 * content and some after it. AppendTBMComment turns line breaks inside a comment into further "//"
 * lines. AppendEscaped and Decode are the writing and reading halves of the backslash escaping
 * used for quoted names and literals.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Antlr.Runtime;

namespace BELDERIX.IM.CH.InterlisImport.Mapper {

    public abstract class MappingBase {
        /// <summary>
        /// Created only on the first AddComment or CopyComments, so it stays null for nodes without
        /// comments.
        /// </summary>
        private List<Comment> comments;

        public abstract bool IsNullMapping { get; }

        protected internal abstract void ToTBM(StringBuilder sb, string indention, int level);

        public void AddComments(ICollection<Comment> comments) {
            if (comments == null) throw new ArgumentNullException("comments");
            foreach (Comment comment in comments) {
                this.AddComment(comment);
            }
        }

        public void AddComment(Comment comment) {
            if (comment == null) throw new ArgumentNullException("comment");
            if (this.comments == null) this.comments = new List<Comment>();
            this.comments.Add(comment);
        }

        public bool HasComments {
            get { return this.comments != null && comments.Count != 0; }
        }

        /// <summary>
        /// Throws when there are no comments rather than returning an empty list, so callers check
        /// HasComments first.
        /// </summary>
        public List<Comment> Comments {
            get {
                if (!this.HasComments) {
                    throw new InvalidOperationException();
                }
                return this.comments;
            }
        }

        /// <summary>
        /// Appends copies of the other node's comments after any this node already has; existing
        /// comments are not cleared.
        /// </summary>
        protected void CopyComments(MappingBase commentsToCopy) {
            List<Comment> comments = commentsToCopy.comments;
            if (comments != null) {
                if (this.comments == null) {
                    this.comments = new List<Comment>(comments.Count);
                }
                for (int i = 0; i < comments.Count; i++) {
                    Comment comment = comments[i];
                    this.comments.Add(new Comment(comment.Position, comment.Text));
                }
            }
        }

        protected static bool EndsWithNewline(StringBuilder sb) {
            string sep = Environment.NewLine;
            if (sb.Length < sep.Length) return false;
            for (int i = 0; i < sep.Length; i++) {
                if (sb[sb.Length - sep.Length + i] != sep[i]) return false;
            }
            return true;
        }

        protected static void Indent(StringBuilder sb, string indention, int level) {
            for (int i = 0; i < level; i++) {
                sb.Append(indention);
            }
        }

        /// <summary>
        /// Strips trailing spaces, then adds a newline unless the text already ends with one. An
        /// empty builder is left as it is.
        /// </summary>
        protected static void StartOnNewLine(StringBuilder sb) {
            if (sb.Length == 0) return;
            while (sb.Length != 0 && sb[sb.Length - 1] == ' ') {
                sb.Length--;
            }
            if (!EndsWithNewline(sb)) {
                sb.AppendLine();
            }
        }

        /// <summary>
        /// Maps the letter after a backslash back to the character AppendEscaped replaced. Any
        /// other character, including '\\' and '\'', is returned as it is.
        /// </summary>
        public static char Decode(char escapedChar) {
            switch (escapedChar) {
            case 'r':
                return '\r';
            case 'n':
                return '\n';
            case 't':
                return '\t';
            default:
                return escapedChar;
            }
        }

        /// <summary>
        /// Example: the text it's becomes it\'s, and a tab becomes a backslash followed by t.
        /// </summary>
        public static void AppendEscaped(StringBuilder sb, string value) {
            if (sb == null) throw new ArgumentNullException("sb");
            if (value == null) throw new ArgumentNullException("value");
            foreach (char c in value) {
                switch (c) {
                case '\\':
                    sb.Append(@"\\");
                    break;
                case '\'':
                    sb.Append("\\'");
                    break;
                case '\r':
                    sb.Append("\\r");
                    break;
                case '\n':
                    sb.Append("\\n");
                    break;
                case '\t':
                    sb.Append("\\t");
                    break;
                default:
                    sb.Append(c);
                    break;
                }
            }
        }

        public StringBuilder ToTBM() {
            StringBuilder sb = new StringBuilder();
            this.ToTBM(sb, "  ", 0);
            return sb;
        }

        /// <summary>
        /// Writes the comments whose Position equals position. When position is 0, comments outside
        /// 0..maxPosition are written too, so no comment is lost. A comment goes after existing
        /// code on the same line, separated by one space once trailing blanks are trimmed;
        /// otherwise it starts indented on a fresh line. Afterwards, the next line is indented, or
        /// for the last position the final newline is removed. A negative level indents the first
        /// comment line not at all but indents the other lines by its absolute value.
        /// </summary>
        protected bool AppendCommentsForTMB(StringBuilder sb, string indention, int level, int position, int maxPosition) {
            if (!this.HasComments) return false;
            int added = 0;
            foreach (Comment comment in comments) {
                if (comment.Position != position && !(position == 0 && (0 > comment.Position || comment.Position > maxPosition))) continue;
                if (!EndsWithNewline(sb)) {
                    while (sb.Length != 0 && (sb[sb.Length - 1] == ' ' || sb[sb.Length - 1] == '\t')) {
                        sb.Length--;
                    }
                }
                if (!EndsWithNewline(sb)) {
                    sb.Append(' ');
                }
                else {
                    Indent(sb, indention, level);
                }
                AppendTBMComment(sb, indention, Math.Abs(level), comment.Text);
                sb.AppendLine();
                added++;
            }
            if (added == 0) return false;
            if (position != maxPosition) {
                Indent(sb, indention, Math.Abs(level));
            }
            else {
                sb.Length -= System.Environment.NewLine.Length;
            }
            return true;
        }

        /// <summary>
        /// A space follows "//" unless the text is empty or starts with '/' or a space. CR, LF and
        /// CRLF each start a new indented "// " line: "a\r\nb" at level 1 with "  " becomes "// a",
        /// then "  // b".
        /// </summary>
        protected static void AppendTBMComment(StringBuilder sb, string indention, int level, string comment) {
            sb.Append("//");
            if (comment.Length != 0 && comment[0] != '/' && comment[0] != ' ') {
                sb.Append(' ');
            }
            for (int i = 0; i < comment.Length; i++) {
                switch (comment[i]) {
                case '\r':
                    int j = i + 1;
                    if (j != comment.Length && comment[j] == '\n') {
                        i++;
                    }
                    sb.AppendLine();
                    Indent(sb, indention, Math.Abs(level));
                    sb.Append("// ");
                    break;
                case '\n':
                    sb.AppendLine();
                    Indent(sb, indention, Math.Abs(level));
                    sb.Append("// ");
                    break;
                default:
                    sb.Append(comment[i]);
                    break;
                }
            }
        }

        [Autodesk.Map.IM.Exception.DelegationMethod]
        protected void AppendTBMName(StringBuilder sb, string name) {
            sb.Append('\'');
            AppendEscaped(sb, name);
            sb.Append('\'');
        }
    }


}
