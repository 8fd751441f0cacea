namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    using Antlr.Runtime;

    /// <summary>
    /// The lexer of the ILI grammar. The grammar reads the model character by character, so each
    /// character is one token: a letter, digit or punctuation mark of its own type, a blank or tab
    /// a WHITESPACE, a line break (\r\n, \n or \r) one NEWLINE, and any other character UNKNOWN.
    /// The token types are the parser's.
    /// </summary>
    public class ILILexer : Lexer
    {
        public const int CAP_A = 4;
        public const int LOW_A = 30;
        public const int DIG_0 = 56;
        public const int CLOSE_BRACK = 66;
        public const int CLOSE_SQ_BRACK = 67;
        public const int COLON = 68;
        public const int COMMA = 69;
        public const int EQUALS = 70;
        public const int EXCLAMATION = 71;
        public const int LARGER = 72;
        public const int MINUS = 73;
        public const int OPEN_BRACK = 74;
        public const int OPEN_SQ_BRACK = 75;
        public const int PLUS = 76;
        public const int POINT = 77;
        public const int SEMICOLON = 78;
        public const int SLASH = 79;
        public const int SMALLER = 80;
        public const int STAR = 81;
        public const int UNDERSCORE = 82;
        public const int NEWLINE = 83;
        public const int WHITESPACE = 84;
        public const int UNKNOWN = 85;

        public ILILexer()
        {
        }

        public ILILexer(ICharStream input)
            : base(input)
        {
        }

        public ILILexer(ICharStream input, RecognizerSharedState state)
            : base(input, state)
        {
        }

        public override string GrammarFileName
        {
            get { return "ILI.g"; }
        }

        /// <summary>
        /// The char stream drops the characters behind it, so the text is kept in the token (the
        /// parser reads it after the lexer has moved on).
        /// </summary>
        public override IToken Emit()
        {
            IToken token = base.Emit();
            token.Text = token.Text;
            return token;
        }

        public override void mTokens()
        {
            int c = input.LA(1);
            if (c == '\r')
            {
                MatchAny();
                if (input.LA(1) == '\n')
                {
                    MatchAny();
                }
                state.type = NEWLINE;
                return;
            }

            MatchAny();
            state.type = TokenType(c);
        }

        private static int TokenType(int c)
        {
            if (c >= 'A' && c <= 'Z')
            {
                return CAP_A + (c - 'A');
            }
            if (c >= 'a' && c <= 'z')
            {
                return LOW_A + (c - 'a');
            }
            if (c >= '0' && c <= '9')
            {
                return DIG_0 + (c - '0');
            }
            switch (c)
            {
                case '\n': return NEWLINE;
                case ' ':
                case '\t': return WHITESPACE;
                case ')': return CLOSE_BRACK;
                case ']': return CLOSE_SQ_BRACK;
                case ':': return COLON;
                case ',': return COMMA;
                case '=': return EQUALS;
                case '!': return EXCLAMATION;
                case '>': return LARGER;
                case '-': return MINUS;
                case '(': return OPEN_BRACK;
                case '[': return OPEN_SQ_BRACK;
                case '+': return PLUS;
                case '.': return POINT;
                case ';': return SEMICOLON;
                case '/': return SLASH;
                case '<': return SMALLER;
                case '*': return STAR;
                case '_': return UNDERSCORE;
                default: return UNKNOWN;
            }
        }
    }
}
