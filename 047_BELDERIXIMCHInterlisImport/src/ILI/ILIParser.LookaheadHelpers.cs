namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    using System.Text;
    using Antlr.Runtime;

    public partial class ILIParser
    {
        // The DFAs of this parser decide by the next tokens (their Predict in ILIParser.ReturnScopesAndDFAs.cs), as the
        // TBM parser does. The grammar reads single characters, so these helpers read the lookahead
        // as words: whitespace, comments ("!! ..." to the line end) and explanations ("// ... //")
        // are skipped as ws does, a word is what name reads (a letter, then letters, digits, '_').

        /// <summary>
        /// The lookahead position of the first token at or after i that ws would not take. With
        /// explanations false, "//" is not skipped (as wsNoExplanation).
        /// </summary>
        private static int SkipWs(IIntStream input, int i, bool explanations)
        {
            while (true)
            {
                int t = input.LA(i);
                if (t == WHITESPACE || t == NEWLINE)
                {
                    i++;
                }
                else if (t == EXCLAMATION && input.LA(i + 1) == EXCLAMATION)
                {
                    i += 2;
                    while ((t = input.LA(i)) != NEWLINE && t != EOF)
                    {
                        i++;
                    }
                }
                else if (explanations && t == SLASH && input.LA(i + 1) == SLASH)
                {
                    i += 2;
                    while ((t = input.LA(i)) != EOF && !(t == SLASH && input.LA(i + 1) == SLASH))
                    {
                        i++;
                    }
                    if (t == EOF)
                    {
                        return i;
                    }
                    i += 2;
                }
                else
                {
                    return i;
                }
            }
        }

        private static bool IsLetter(int t)
        {
            return t >= CAP_A && t <= LOW_Z;
        }

        private static bool IsDigit(int t)
        {
            return t >= DIG_0 && t <= DIG_9;
        }

        /// <summary>The word (as name reads it) at lookahead position i, "" when none starts there.</summary>
        private static string WordAt(IIntStream input, int i)
        {
            var sb = new StringBuilder();
            int t = input.LA(i);
            if (!IsLetter(t))
            {
                return sb.ToString();
            }
            while (IsLetter(t) || IsDigit(t) || t == UNDERSCORE)
            {
                sb.Append(t <= CAP_Z ? (char)('A' + t - CAP_A)
                    : t <= LOW_Z ? (char)('a' + t - LOW_A)
                    : t <= DIG_9 ? (char)('0' + t - DIG_0) : '_');
                t = input.LA(++i);
            }
            return sb.ToString();
        }

        /// <summary>The word after optional ws.</summary>
        private static string NextWord(IIntStream input)
        {
            return WordAt(input, SkipWs(input, 1, true));
        }

        /// <summary>Whether ws starts here (it is required before the next word).</summary>
        private static bool WsFirst(IIntStream input)
        {
            return SkipWs(input, 1, true) > 1;
        }

        /// <summary>The token type after optional ws.</summary>
        private static int NextToken(IIntStream input)
        {
            return input.LA(SkipWs(input, 1, true));
        }

        /// <summary>Whether the lookahead is a name (after optional ws from i), optional ws and then the token.</summary>
        private static bool NameThen(IIntStream input, int i, int token)
        {
            i = SkipWs(input, i, true);
            string word = WordAt(input, i);
            return word.Length > 0 && input.LA(SkipWs(input, i + word.Length, true)) == token;
        }

        /// <summary>(ws)? END (ws)? ';'</summary>
        private static bool EndSemicolon(IIntStream input)
        {
            int i = SkipWs(input, 1, true);
            return WordAt(input, i) == "END" && input.LA(SkipWs(input, i + 3, true)) == SEMICOLON;
        }

        /// <summary>The alternative of basistyp (1 to 11) that the lookahead starts, 0 for none.</summary>
        private static int BasistypAlt(IIntStream input)
        {
            int i = SkipWs(input, 1, true);
            switch (input.LA(i))
            {
                case OPEN_SQ_BRACK: return 6;
                case OPEN_BRACK: return 9;
            }
            switch (WordAt(input, i))
            {
                case "COORD2": return 1;
                case "COORD3": return 2;
                case "DIM1": return 3;
                case "DIM2": return 4;
                case "RADIANS":
                case "GRADS":
                case "DEGREES": return 5;
                case "TEXT": return 7;
                case "DATE": return 8;
                case "HALIGNMENT": return 10;
                case "VALIGNMENT": return 11;
                default: return 0;
            }
        }

        /// <summary>The alternative of attributtyp: 1 basistyp, 2 linientyp, 3 flaechentyp, 0 none.</summary>
        private static int AttributtypAlt(IIntStream input)
        {
            switch (NextWord(input))
            {
                case "POLYLINE": return 2;
                case "SURFACE":
                case "AREA": return 3;
                default: return BasistypAlt(input) != 0 ? 1 : 0;
            }
        }
    }
}
