/*
 * Supplies display names for the parser's token types and turns parse failures into exceptions
 * that carry a localized message and a position. DisplayRecognitionError chooses the message by
 * the failing token: no token, end of file, or an unexpected token shown through
 * GetTokenErrorDisplay. AssertEquals lets parsing code reject a mismatched string.
 */
using System;

using Antlr.Runtime;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
	public partial class ILIParser : Antlr.Runtime.Parser
	{
		/// <summary>
		/// ANTLR looks up a token's display name by using its type number as the index, so the
		/// order of this array must match the token type numbers.
		/// </summary>
		public static readonly string[] tokenNames =
			new string[] {
				"<invalid>", "<EOR>", "<DOWN>", "<UP>", "NUMBER", "MINUS", "NAME", "TEXT", "STRING", "UUIDOID", "BIN", "IDENT", "ASCII_LETTER", "SIGN", "DELIM", "WS", "DIGIT", "CHAR", "'INTERLIS'", "'VERSION'", "';'", "'CONTRACTED'", "'MODEL'", "'FROM'", "'{'", "'BOID'", "'}'", "'TOPIC'", "'EXTENDS'", "'OID'", "'AS'", "'IN'", "'DEPENDS'", "'ON'", "','", "'CLASS'", "'ABSTRACT'", "'STRUCTURE'", "'REFERENCE'", "'BAG'", "'OF'", "'LIST'", "'HALIGNMENT'", "'VALIGNMENT'", "'BAGOF'", "'LINEFORMS'", "'ENUMERATION'", "':'", "'('", "')'", "'BOOLEAN'", "'TRUE'", "'FALSE'", "'SIGNED'", "'UUID'", "'INTERLIS.XMLDate'", "'UnlimitedNumber'", "'NoUnique'", "'UNIQUE'", "'CONSTRAINTS'", "'EXISTENCE'", "'REQUIRED'", "'WHERE'", "'!!'", "'SET'", "'SPOINT'", "'SLINE'", "'SSURFACE'", "'SAREA'", "'COORD'", "'ARCS'", "'MULTICOORD'", "'MULTIAREA'", "'MULTILINE'", "'MULTISURFACE'", "'HORIZONTAL'", "'VERTICAL'", "'DIRECTIONAL'", "'POLYLINE'"
			};
		public override void DisplayRecognitionError(
			string[] tokenNames, 
			RecognitionException ex
		)
		{
			string msg;
			if (ex.Token == null)
			{
				msg = Properties.Resources.UnknownParsingError;
			}
			else if (ex.Token.Type == TokenTypes.EndOfFile)
			{
				msg = Properties.Resources.UnexpectedEndOfFile;
			}
			else
			{
				msg = string.Format(Properties.Resources.UnexpectedTokenErrorMsg, GetTokenErrorDisplay(ex.Token));
			}

			// Throwing here stops parsing at the first error. CharPositionInLine is zero-based, so
			// position 0 is reported as column 1.
			throw new ParserFailedException(msg, ex)
			{
				Line = ex.Line,
				Column = ex.CharPositionInLine + 1,
			};
		}
        
        private void AssertEquals(string expected, string actual)
        {
            // The ordinal comparison is case-sensitive and ignores culture, so "Model" does not
            // match "MODEL".
            if (!string.Equals(expected, actual, System.StringComparison.Ordinal))
            {
                throw new ParsingException(
                    string.Format(
                        Properties.Resources.ExpectedFoundError,
                        expected,
                        actual
                    )
                );
            }
        }
    }
}
