using System.IO;
using System.Text;
using Antlr.Runtime;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    /// <summary>
    /// The CODE section of an INTERLIS 1 transfer: the font, the characters that stand for a blank,
    /// an undefined value and a continued line, and the format of the TIDs.
    /// </summary>
    public class Encoding : ILIBase
    {
        /// <summary>How the TIDs of the transfer are written.</summary>
        public enum IdFormat
        {
            Int16,
            Int32,
            Any,
            Special,
        }

        private readonly string font;
        private readonly char blank;
        private readonly char undefined;
        private readonly char continuation;
        private readonly IdFormat idFormat;
        private readonly string idExplanation;

        /// <summary>
        /// A character given as '\0' stands for DEFAULT ('_' for blank, '@' for undefined,
        /// '\' for continue).
        /// </summary>
        public Encoding(string font, char blank, char undefined, char continuation, IdFormat idFormat, string idExplanation)
        {
            this.font = font;
            this.blank = blank;
            this.undefined = undefined;
            this.continuation = continuation;
            this.idFormat = idFormat;
            this.idExplanation = idExplanation;
        }

        public string Font
        {
            get { return font; }
        }

        public char Blank
        {
            get { return blank == '\0' ? '_' : blank; }
        }

        public char Undefined
        {
            get { return undefined == '\0' ? '@' : undefined; }
        }

        public char Continuation
        {
            get { return continuation == '\0' ? '\\' : continuation; }
        }

        public IdFormat TidFormat
        {
            get { return idFormat; }
        }

        public string TidExplanation
        {
            get { return idExplanation; }
        }

        /// <summary>
        /// The characters of an ITF file of this transfer: its bytes decoded by the code table the FONT
        /// names (a name .NET knows, such as ASCII or ISO-8859-1; any other: ISO-8859-1).
        /// </summary>
        public ICharStream GetTranslatingCharStreamForITF(Stream stream)
        {
            System.Text.Encoding codeTable;
            try
            {
                codeTable = System.Text.Encoding.GetEncoding(font ?? "ISO-8859-1");
            }
            catch (System.ArgumentException)
            {
                codeTable = System.Text.Encoding.GetEncoding(28591);
            }
            return new LazyCharStream(new StreamReader(stream, codeTable));
        }

        protected internal override void ToILI(StringBuilder sb, string indention, int level, bool withComments)
        {
            Indent(sb, indention, level);
            sb.AppendLine("CODE");
            if (withComments)
                AddCommentsToIli(sb, indention, level);
            Indent(sb, indention, level + 1);
            sb.Append("FONT = ");
            sb.Append(font);
            sb.AppendLine(";");
            Indent(sb, indention, level + 1);
            sb.AppendFormat("BLANK = {0}, UNDEFINED = {1}, CONTINUE = {2};", Code(blank), Code(undefined), Code(continuation));
            sb.AppendLine();
            Indent(sb, indention, level + 1);
            sb.Append("TID = ");
            switch (idFormat)
            {
                case IdFormat.Int16: sb.Append("I16"); break;
                case IdFormat.Int32: sb.Append("I32"); break;
                case IdFormat.Any: sb.Append("ANY"); break;
                default: sb.Append("// ").Append(idExplanation).Append(" //"); break;
            }
            sb.AppendLine(";");
            Indent(sb, indention, level);
            sb.AppendLine("END.");
        }

        private static string Code(char c)
        {
            return c == '\0' ? "DEFAULT" : "0x" + ((int)c).ToString("X2");
        }
    }
}
