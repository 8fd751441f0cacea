namespace BELDERIX.IM.CH.InterlisImport.ITF
{
    using Antlr.Runtime;

    /// <summary>
    /// The lexer of INTERLIS 1 transfer files (ITF). An ITF is read line by line, so each line is one
    /// token: its type is the line's four-letter keyword (SCNT, MTID, MODL, TOPI, TABL, OBJE, STPT, LIPT,
    /// ARCP, ELIN, PERI, ETAB, ETOP, EMOD, ENDE, CONT), the "////" that ends the description, or TEXT for
    /// any other line (the lines of the description). The token's text is the rest of the line after the
    /// keyword and one blank; line breaks (\r\n, \n or \r) are not part of it.
    /// </summary>
    public class ITFLexer : Lexer
    {
        public const int SCNT = 4;
        public const int MTID = 5;
        public const int MODL = 6;
        public const int TOPI = 7;
        public const int TABL = 8;
        public const int OBJE = 9;
        public const int STPT = 10;
        public const int LIPT = 11;
        public const int ARCP = 12;
        public const int ELIN = 13;
        public const int PERI = 14;
        public const int ETAB = 15;
        public const int ETOP = 16;
        public const int EMOD = 17;
        public const int ENDE = 18;
        public const int CONT = 19;
        public const int END_DESCRIPTION = 20;
        public const int TEXT = 21;

        private static readonly string[] keywords =
        {
            "SCNT", "MTID", "MODL", "TOPI", "TABL", "OBJE", "STPT", "LIPT", "ARCP", "ELIN", "PERI", "ETAB", "ETOP",
            "EMOD", "ENDE", "CONT",
        };

        public ITFLexer()
        {
        }

        public ITFLexer(ICharStream input)
            : base(input)
        {
        }

        public override string GrammarFileName
        {
            get { return "ITF"; }
        }

        public override void mTokens()
        {
            var line = new System.Text.StringBuilder();
            int c = input.LA(1);
            while (c != CharStreamConstants.EndOfFile && c != '\r' && c != '\n')
            {
                line.Append((char)c);
                input.Consume();
                c = input.LA(1);
            }
            if (c == '\r')
            {
                input.Consume();
                if (input.LA(1) == '\n')
                    input.Consume();
            }
            else if (c == '\n')
            {
                input.Consume();
            }

            string text = line.ToString();
            state.type = TEXT;
            state.text = text;
            if (text.StartsWith("////"))
            {
                state.type = END_DESCRIPTION;
                state.text = string.Empty;
                return;
            }
            for (int i = 0; i < keywords.Length; ++i)
            {
                if (text.StartsWith(keywords[i]) && (text.Length == 4 || text[4] == ' '))
                {
                    state.type = SCNT + i;
                    state.text = text.Length > 5 ? text.Substring(5) : string.Empty;
                    return;
                }
            }
        }
    }
}
