/*
 * Splits TBM mapping text into tokens. mTokens asks DFA8.Predict which rule fits the next
 * characters, then runs one m-method that consumes them and leaves the token type and channel in
 * the shared state. Emit then gives each token a running index and keeps its text, and every rule,
 * including whitespace, newline and comment, stays on the default channel, so the full order of
 * the input is kept in those indexes. COMMENT and NAME replace the matched text with the collected
 * content, without their delimiters. Recognition errors are turned into a LexerFailedException
 * that carries a one-based line and column.
 */
namespace  BELDERIX.IM.CH.InterlisImport.Mapper 
{
using System;
using System.Text;
using Antlr.Runtime;
using  BELDERIX.IM.CH.InterlisImport.Properties;

public class TBMLexer : Lexer {
    /// <summary>
    /// Token type numbers that each m-method writes to state.type; EOF is -1, the value the char
    /// stream's LA returns past the end, which is why mCOMMENT can call Match(EOF).
    /// </summary>
    public const int DEFAULT = 9;
    public const int ATTRIBUTE = 7;
    public const int TABLE = 16;
    public const int WHITESPACE = 4;
    public const int SOURCE = 14;
    public const int TARGET = 15;
    public const int VALUE = 19;
    public const int EOF = -1;
    public const int DOMAIN = 10;
    public const int PARENT = 13;
    public const int NAME = 20;
    public const int NEWLINE = 5;
    public const int UNKNOWN = 18;
    public const int TOPIC = 17;
    public const int ARROW = 8;
    public const int LABELING = 12;
    public const int END = 11;
    public const int COMMENT = 6;

    /// <summary>
    /// To preserve comments, we need to capture the token indexes
    /// of the files we process.
    /// </summary>
    private int nextTokenIndex = 0;

    /// <summary>
    /// See above.
    /// </summary>
    public override IToken Emit()
    {
        // base.Emit builds the token from the current shared state: type, channel, positions and
        // any Text set by the rule.
        IToken token = base.Emit();
        // Indexes start at 0 and count every emitted token, blanks, newlines and comments
        // included; nothing in this class resets the counter, so a second input read by the same
        // instance continues the numbering.
        token.TokenIndex = nextTokenIndex++;
        // The char stream drops the characters behind it, so the text is kept in the token (an
        // error message shows it later).
        token.Text = token.Text;
        return token;
    }

    /// <summary>
    /// Created by InitializeCyclicDFAs, which every constructor calls; mTokens depends on it being
    /// non-null.
    /// </summary>
    protected DFA8 dfa8;
    /// <summary>
    /// Packed tables handed to the DFA base class; they are unpacked once by the static fields
    /// below.
    /// </summary>
    private const string DFA8_eotS =
        "\u0015\uFFFF";
    private const string DFA8_eofS =
        "\u0015\uFFFF";
    private const string DFA8_minS =
        "";
    private const string DFA8_maxS =
        "";
    private const string DFA8_acceptS =
        "";
    private const string DFA8_specialS =
        "\u0015\uFFFF}>";
    private static readonly string[] DFA8_transitionS = {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
    };

    /// <summary>
    /// Unpacked once for the type and shared by reference with each DFA8 instance the constructor
    /// creates.
    /// </summary>
    private static readonly short[] DFA8_eot = DFA.UnpackEncodedString(DFA8_eotS);
    private static readonly short[] DFA8_eof = DFA.UnpackEncodedString(DFA8_eofS);
    private static readonly char[] DFA8_min = DFA.UnpackEncodedStringToUnsignedChars(DFA8_minS);
    private static readonly char[] DFA8_max = DFA.UnpackEncodedStringToUnsignedChars(DFA8_maxS);
    private static readonly short[] DFA8_accept = DFA.UnpackEncodedString(DFA8_acceptS);
    private static readonly short[] DFA8_special = DFA.UnpackEncodedString(DFA8_specialS);
    private static readonly short[][] DFA8_transition = Array.ConvertAll(DFA8_transitionS, DFA.UnpackEncodedString);

    /// <summary>
    /// Decision 8 is the choice among the seventeen token rules of mTokens; Predict returns the
    /// rule number 1 to 17 that mTokens switches on.
    /// </summary>
    protected class DFA8 : DFA {

        public DFA8(BaseRecognizer recognizer) {
            	this.recognizer = recognizer;
            	// This number is reported in the NoViableAltException thrown by Predict.
            	this.decisionNumber = 8;
            	this.eot = DFA8_eot;
            	this.eof = DFA8_eof;
            	this.min = DFA8_min;
            	this.max = DFA8_max;
            	this.accept = DFA8_accept;
            	this.special = DFA8_special;
            	this.transition = DFA8_transition;
        }

        /// <summary>
        /// Text placed in the NoViableAltException when no rule fits the input.
        /// </summary>
        public override string Description {
            get { return "1:1: Tokens : ( WHITESPACE | NEWLINE | COMMENT | ATTRIBUTE | ARROW | DEFAULT | DOMAIN | END | LABELING | PARENT | SOURCE | TARGET | TABLE | TOPIC | UNKNOWN | VALUE | NAME );"; }
        }

        /// <summary>The keywords, each at the alternative of its token rule in mTokens.</summary>
        private static readonly string[] keywords = {
            null, null, null, null, "ATTRIBUTE", null, "DEFAULT", "DOMAIN", "END", "LABELING",
            "PARENT", "SOURCE", "TARGET", "TABLE", "TOPIC", "UNKNOWN", "VALUE" };

        /// <summary>
        /// Predicts the token rule from the next characters: the tokens start with distinct
        /// characters, except the keywords, which are told apart by their whole text.
        /// </summary>
        public override int Predict(IIntStream input) {
            // A single character decides these rules at once: tab or space gives 1 (WHITESPACE),
            // CR or LF gives 2 (NEWLINE), '/' gives 3 (COMMENT), '-' gives 5 (ARROW) and a single
            // quote gives 17 (NAME).
            switch (input.LA(1)) {
                case '\t': case ' ': return 1;
                case '\r': case '\n': return 2;
                case '/': return 3;
                case '-': return 5;
                case '\'': return 17;
            }
            // Otherwise each keyword is compared character by character with the lookahead, and
            // the first whose whole text matches wins. For "TABLE", TARGET (12) fails at the third
            // character, 'B' against 'R', and TABLE (13) matches. Only the keyword's length is
            // checked, so "TABLES" also predicts 13: mTABLE takes "TABLE" and the next token
            // starts at "S".
            for (int alt = 0; alt < keywords.Length; alt++) {
                string keyword = keywords[alt];
                // Nulls fill the alternatives that are not keywords, so the array index equals the
                // rule number.
                if (keyword == null) continue;
                int i = 0;
                while (i < keyword.Length && input.LA(i + 1) == keyword[i]) i++;
                if (i == keyword.Length) return alt;
            }
            // Reached when the next character starts no token, for example a digit or end of
            // input.
            NoViableAltException nvae = new NoViableAltException(Description, decisionNumber, 0, input);
            Error(nvae);
            throw nvae;
        }

    }

    /// <summary>
    /// Sets up dfa8 but gives the lexer no input; a char stream has to be assigned before tokens
    /// are requested.
    /// </summary>
    public TBMLexer() 
    {
        InitializeCyclicDFAs();
    }
    public TBMLexer(ICharStream input)
        : this(input, null) {
    }
    public TBMLexer(ICharStream input, RecognizerSharedState state)
        : base(input, state) {
        // Required in every constructor because mTokens calls dfa8.Predict.
        InitializeCyclicDFAs(); 

    }
    
    override public string GrammarFileName {
    	get { return "D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g";} 
    }

    // $ANTLR start "WHITESPACE"
    public void mWHITESPACE() // throws RecognitionException [2]
    {
    		// Each rule starts from its own token type and the default channel and stores both in
    		// the shared state at its end, where Emit picks them up.
    		int _type = WHITESPACE;
    		int _channel = TokenChannels.Default;
    	    {
    	    // cnt1 counts consumed blanks, and the loop demands at least one before it stops.
    	    // Predict chooses this rule only on a tab or space, so the first pass always consumes
    	    // a character.
    	    int cnt1=0;
    	    do 
    	    {
    	        int alt1 = 2;
    	        int LA1_0 = input.LA(1);

    	        if ( (LA1_0 == '\t' || LA1_0 == ' ') )
    	        {
    	            alt1 = 1;
    	        }
    	        
    	        if (alt1 == 1)
    	        {
    			    // ( '\\t' | ' ' )
    			    if ( input.LA(1) == '\t' || input.LA(1) == ' ' ) 
    			    {
    			        input.Consume();

    			    }
    			    else 
    			    {
    			        MismatchedSetException mse = new MismatchedSetException(null,input);
    			        Recover(mse);
    			        throw mse;
    			    }
    	        }
    	        else
    	        {
    			    // After at least one blank, the first other character ends the token; "\t  x"
    			    // yields one token of three blanks and leaves "x".
    			    if (cnt1 >= 1) break;
    		            EarlyExitException eee1 =
    		                new EarlyExitException(1, input);
    		            throw eee1;
    	        }
    	    cnt1++;
    	    } while (true);

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "WHITESPACE"

    // $ANTLR start "NEWLINE"
    public void mNEWLINE() // throws RecognitionException [2]
    {
    		int _type = NEWLINE;
    		int _channel = TokenChannels.Default;
    	    
    	    // Two characters of lookahead tell three line endings apart: "\r\n" and "\n" take
    	    // alternative 1, and a lone "\r" takes alternative 2.
    	    int alt3 = 2;
    	    int LA3_0 = input.LA(1);
    	    
    	    if ( (LA3_0 == '\r') )
    	    {
    	        // "\r\r\n" therefore gives two tokens: first "\r", then "\r\n".
    	        int LA3_1 = input.LA(2);
    	        
    	        if ( (LA3_1 == '\n') )
    	        {
    	            alt3 = 1;
    	        }
    	        else 
    	        {
    	            alt3 = 2;}
    	    }
    	    else if ( (LA3_0 == '\n') )
    	    {
    	        alt3 = 1;
    	    }
    	    else 
    	    {
    	        // Only reached if this rule is entered on a character that is neither CR nor LF;
    	        // mTokens never does that.
    	        NoViableAltException nvae =
    	            new NoViableAltException("", 3, 0, input);
    	    
    	        throw nvae;
    	    }
    	    switch (alt3) 
    	    {
    	        case 1 :
    	            // ( '\\r' )? '\\n'
    	            {
    	            	int alt2 = 2;
    	            	int LA2_0 = input.LA(1);
    	            	
    	            	if ( (LA2_0 == '\r') )
    	            	{
    	            	    alt2 = 1;
    	            	}
    	            	switch (alt2) 
    	            	{
    	            	    case 1 :
    	            	        {
    	            	        	Match('\r'); 
    	            	        
    	            	        }
    	            	        break;
    	            	
    	            	}

    	            	Match('\n'); 
    	            
    	            }
    	            break;
    	        case 2 :
    	            // '\\r'
    	            {
    	            	Match('\r'); 

    	            }
    	            break;
    	    
    	    }
    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "NEWLINE"

    // $ANTLR start "COMMENT"
    public void mCOMMENT() // throws RecognitionException [2]
    {
    		int _type = COMMENT;
    		int _channel = TokenChannels.Default;
    	    // '//' ( ~ ( '\\r' | '\\n' ) )*
    	    {
    	    	// The "//" is consumed but not stored; txt receives only what follows it.
    	    	Match("//"); 

    	    	StringBuilder txt = new StringBuilder();
    	    	int ch = 0;
    	    	
    	    	for (;;) 
    	    	{
    	    	    int alt5 = 2;
    	    	    int LA5_0 = input.LA(1);
    	    	    
    	    	    // Any character except LF (0x0A) and CR (0x0D) continues the comment; end of
    	    	    // input (-1) lies outside every range and ends the loop.
    	    	    if ( ((LA5_0 >= '\u0000' && LA5_0 <= '	') || (LA5_0 >= '\u000B' && LA5_0 <= '\f') || (LA5_0 >= '\u000E' && LA5_0 <= '\uFFFF')) )
    	    	    {
    	    	        alt5 = 1;
    	    	    }
    	    	    
    	    	    if (alt5 != 1)
    	    	        break;

    			    // ~ ( '\\r' | '\\n' )
    			    ch = input.LA(1);
    			    if ( (input.LA(1) >= '\u0000' && input.LA(1) <= '\t') || (input.LA(1) >= '\u000B' && input.LA(1) <= '\f') || (input.LA(1) >= '\u000E' && input.LA(1) <= '\uFFFF') ) 
    			    {
    			        input.Consume();
    			    
    			    }
    			    else 
    			    {
    			        MismatchedSetException mse = new MismatchedSetException(null, input);
    			        Recover(mse);
    			        throw mse;}

    			    // ch was read before Consume, so it is the character just consumed.
    			    txt.Append((char)ch);
    	    	}

    	    	// Setting Text replaces the matched span: the token text is the comment body
    	    	// without "//" and without the line ending, so "// abc\r\n" gives " abc".
    	    	this.Text = txt.ToString();

    	    	// The line ending is consumed as part of the comment token, so no NEWLINE token
    	    	// follows a comment. Alternative 1 is "\r\n" or "\n", alternative 2 a lone "\r",
    	    	// and alternative 3 end of input.
    	    	int alt6 = 3;
    	    	switch (input.LA(1)) 
    	    	{
    	    	case '\r':
    	    		{
    	    	    int LA6_1 = input.LA(2);
    	    	    
    	    	    if ( (LA6_1 == '\n') )
    	    	    {
    	    	        alt6 = 1;
    	    	    }
    	    	    else 
    	    	    {
    	    	        alt6 = 2;}
    	    	    }
    	    	    break;
    	    	case '\n':
    				{
    	    	    alt6 = 1;
    	    	    }
    	    	    break;
    	    	default:
    	    		{
    	    	    alt6 = 3;
    	    	    }
    	    	    break;
    	    	}
    	    	
    	    	switch (alt6) 
    	    	{
    	    	    case 1 :
    	    	        // ( '\\r' )? '\\n'
    	    	        {
    	    	        	int alt9 = 2;
    	    	        	if ( (input.LA(1) == '\r') )
    	    	        	{
    	    	        	    alt9 = 1;
    	    	        	}
    	    	        	if (alt9 == 1)
    	    	        	{
    	    	        	    Match('\r'); 
    	    	        	}
    	    	        	Match('\n'); 

    	    	        }
    	    	        break;
    	    	    case 2 :
    	    	        // '\\r'
    	    	        {
    	    	        	Match('\r'); 

    	    	        }
    	    	        break;
    	    	    case 3 :
    	    	        // EOF
    	    	        {
    	    	        	// The default case is reached only at end of input, because the loop
    	    	        	// above stops only on CR, LF or -1.
    	    	        	Match(EOF); 

    	    	        }
    	    	        break;
    	    	
    	    	}
    	    
    	    }
    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "COMMENT"

    // $ANTLR start "ATTRIBUTE"
    public void mATTRIBUTE() // throws RecognitionException [2]
    {
    		int _type = ATTRIBUTE;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:32:2: ( 'ATTRIBUTE' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:32:4: 'ATTRIBUTE'
    	    {
    	    	// Keyword rules match their exact text; Predict has already compared it, so this
    	    	// step confirms the text and consumes it.
    	    	Match("ATTRIBUTE"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "ATTRIBUTE"

    // $ANTLR start "ARROW"
    public void mARROW() // throws RecognitionException [2]
    {
    		int _type = ARROW;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:34:2: ( '->' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:34:4: '->'
    	    {
    	    	// Predict picks this rule on any '-', so a '-' that is alone or followed by
    	    	// anything other than '>' fails here.
    	    	Match("->"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "ARROW"

    // $ANTLR start "DEFAULT"
    public void mDEFAULT() // throws RecognitionException [2]
    {
    		int _type = DEFAULT;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:36:2: ( 'DEFAULT' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:36:4: 'DEFAULT'
    	    {
    	    	Match("DEFAULT"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "DEFAULT"

    // $ANTLR start "DOMAIN"
    public void mDOMAIN() // throws RecognitionException [2]
    {
    		int _type = DOMAIN;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:38:2: ( 'DOMAIN' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:38:4: 'DOMAIN'
    	    {
    	    	Match("DOMAIN"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "DOMAIN"

    // $ANTLR start "END"
    public void mEND() // throws RecognitionException [2]
    {
    		int _type = END;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:40:2: ( 'END' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:40:4: 'END'
    	    {
    	    	Match("END"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "END"

    // $ANTLR start "LABELING"
    public void mLABELING() // throws RecognitionException [2]
    {
    		int _type = LABELING;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:42:2: ( 'LABELING' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:42:4: 'LABELING'
    	    {
    	    	Match("LABELING"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "LABELING"

    // $ANTLR start "PARENT"
    public void mPARENT() // throws RecognitionException [2]
    {
    		int _type = PARENT;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:44:2: ( 'PARENT' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:44:4: 'PARENT'
    	    {
    	    	Match("PARENT"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "PARENT"

    // $ANTLR start "SOURCE"
    public void mSOURCE() // throws RecognitionException [2]
    {
    		int _type = SOURCE;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:46:2: ( 'SOURCE' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:46:4: 'SOURCE'
    	    {
    	    	Match("SOURCE"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "SOURCE"

    // $ANTLR start "TARGET"
    public void mTARGET() // throws RecognitionException [2]
    {
    		int _type = TARGET;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:48:2: ( 'TARGET' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:48:4: 'TARGET'
    	    {
    	    	Match("TARGET"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "TARGET"

    // $ANTLR start "TABLE"
    public void mTABLE() // throws RecognitionException [2]
    {
    		int _type = TABLE;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:50:2: ( 'TABLE' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:50:4: 'TABLE'
    	    {
    	    	Match("TABLE"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "TABLE"

    // $ANTLR start "TOPIC"
    public void mTOPIC() // throws RecognitionException [2]
    {
    		int _type = TOPIC;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:52:2: ( 'TOPIC' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:52:4: 'TOPIC'
    	    {
    	    	Match("TOPIC"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "TOPIC"

    // $ANTLR start "UNKNOWN"
    public void mUNKNOWN() // throws RecognitionException [2]
    {
    		int _type = UNKNOWN;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:54:2: ( 'UNKNOWN' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:54:4: 'UNKNOWN'
    	    {
    	    	Match("UNKNOWN"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "UNKNOWN"

    // $ANTLR start "VALUE"
    public void mVALUE() // throws RecognitionException [2]
    {
    		int _type = VALUE;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:56:2: ( 'VALUE' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:56:4: 'VALUE'
    	    {
    	    	Match("VALUE"); 

    	    }

    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "VALUE"

    // $ANTLR start "NAME"
    public void mNAME() // throws RecognitionException [2]
    {
    		int _type = NAME;
    		int _channel = TokenChannels.Default;
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:60:2: ( '\\'' (~ ( '\\\\' | '\\'' ) | '\\\\' . )* '\\'' )
    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:60:4: '\\'' (~ ( '\\\\' | '\\'' ) | '\\\\' . )* '\\''
    	    {
    	    	// The opening quote is consumed but left out of the text, and so is the closing
    	    	// quote.
    	    	Match('\''); 

    	    	StringBuilder txt = new StringBuilder();
    	    	int ch = 0;
    	    	
    	    	// D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:62:4: (~ ( '\\\\' | '\\'' ) | '\\\\' . )*
    	    	for (;;) 
    	    	{
    	    	    int alt7 = 3;
    	    	    int LA7_0 = input.LA(1);
    	    	    
    	    	    // Alternative 1 is any character except the quote (0x27) and the backslash
    	    	    // (0x5C), copied as is. Alternative 2 is a backslash escape. A quote or end of
    	    	    // input leaves the loop.
    	    	    if ( ((LA7_0 >= '\u0000' && LA7_0 <= '&') || (LA7_0 >= '(' && LA7_0 <= '[') || (LA7_0 >= ']' && LA7_0 <= '\uFFFF')) )
    	    	    {
    	    	        alt7 = 1;
    	    	    }
    	    	    else if ( (LA7_0 == '\\') )
    	    	    {
    	    	        alt7 = 2;
    	    	    }
    	    	    
    	    	    if (alt7 == 1)
    	    	    {
    			    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:63:4: ~ ( '\\\\' | '\\'' )
    			    	    ch = input.LA(1);
    			    	    if ( (input.LA(1) >= '\u0000' && input.LA(1) <= '&') || (input.LA(1) >= '(' && input.LA(1) <= '[') || (input.LA(1) >= ']' && input.LA(1) <= '\uFFFF') ) 
    			    	    {
    			    	        input.Consume();
    			    	    
    			    	    }
    			    	    else 
    			    	    {
    			    	        MismatchedSetException mse = new MismatchedSetException(null, input);
    			    	        Recover(mse);
    			    	        throw mse;}

    			    	    txt.Append((char)ch);
    	    	    }
    	    	    else if (alt7 == 2)
    	    	    {
    			    	    // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:68:4: '\\\\' .
    			    	    Match('\\'); 
    			    	    // The character after the backslash is read before MatchAny consumes
    			    	    // it and is then passed through MappingBase.Decode, while the
    			    	    // backslash itself is dropped. 'a\'b' collects a, the decoded quote,
    			    	    // and b.
    			    	    ch = input.LA(1);
    			    	    MatchAny(); 
    			    	    txt.Append(MappingBase.Decode((char)ch));
    	    	    }
    	    	    else
    	    	    {
    	    	        // If the loop ends at end of input, the closing Match('\'') below fails,
    	    	        // so an unterminated name raises an error.
    	    	        break;
    	    	    }
    	    	}

    	    	Match('\''); 

    	    	// The token text is the unquoted, decoded content; '' yields an empty text.
    	    	this.Text = txt.ToString()  ;
    	    
    	    }
    	    state.type = _type;
    	    state.channel = _channel;
        }
    // $ANTLR end "NAME"

    override public void mTokens() // throws RecognitionException 
    {
        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:8: ( WHITESPACE | NEWLINE | COMMENT | ATTRIBUTE | ARROW | DEFAULT | DOMAIN | END | LABELING | PARENT | SOURCE | TARGET | TABLE | TOPIC | UNKNOWN | VALUE | NAME )
        int alt8 = 17;
        // Predict throws when nothing fits, so the switch only ever sees 1 to 17.
        alt8 = dfa8.Predict(input);
        switch (alt8) 
    	{
    	    case 1 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:10: WHITESPACE
    	        {
    	         mWHITESPACE(); 

    	        }
    	        break;
    	    case 2 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:21: NEWLINE
    	        {
    	         mNEWLINE(); 

    	        }
    	        break;
    	    case 3 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:29: COMMENT
    	        {
    	         mCOMMENT(); 

    	        }
    	        break;
    	    case 4 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:37: ATTRIBUTE
    	        {
    	         mATTRIBUTE(); 

    	        }
    	        break;
    	    case 5 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:47: ARROW
    	        {
    	         mARROW(); 

    	        }
    	        break;
    	    case 6 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:53: DEFAULT
    	        {
    	         mDEFAULT(); 

    	        }
    	        break;
    	    case 7 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:61: DOMAIN
    	        {
    	         mDOMAIN(); 

    	        }
    	        break;
    	    case 8 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:68: END
    	        {
    	         mEND(); 

    	        }
    	        break;
    	    case 9 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:72: LABELING
    	        {
    	         mLABELING(); 

    	        }
    	        break;
    	    case 10 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:81: PARENT
    	        {
    	         mPARENT(); 

    	        }
    	        break;
    	    case 11 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:88: SOURCE
    	        {
    	         mSOURCE(); 

    	        }
    	        break;
    	    case 12 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:95: TARGET
    	        {
    	         mTARGET(); 

    	        }
    	        break;
    	    case 13 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:102: TABLE
    	        {
    	         mTABLE(); 

    	        }
    	        break;
    	    case 14 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:108: TOPIC
    	        {
    	         mTOPIC(); 

    	        }
    	        break;
    	    case 15 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:114: UNKNOWN
    	        {
    	         mUNKNOWN(); 

    	        }
    	        break;
    	    case 16 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:122: VALUE
    	        {
    	         mVALUE(); 

    	        }
    	        break;
    	    case 17 :
    	        // D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g:1:128: NAME
    	        {
    	         mNAME(); 

    	        }
    	        break;
    	
    	}
    }


    	private void InitializeCyclicDFAs()
    	{
    	    // Each lexer gets its own DFA8 instance, while the tables it points to are shared
    	    // statics.
    	    this.dfa8 = new DFA8(this);
    	}


	    /// <summary>
	    /// Throws instead of printing, so a recognition error that reaches this method stops
	    /// tokenizing rather than being skipped.
	    /// </summary>
	    public override void DisplayRecognitionError(string[] tokenNames,
	                                                 RecognitionException ex)
	    {
	        string msg;
	        if (ex.Token == null)
	        {
	            // Lexer errors carry the offending character; a negative value means end of input
	            // (-1) and gets the end-of-file message.
	            if (ex.Character >= 0)
	                msg = String.Format(Properties.Resources.UnexpectedCharacterErrorMsg, GetCharErrorDisplay(ex.Character));
	            else
	                msg = Properties.Resources.UnexpectedEndOfFile;
	        }
	        else
	        {
	            // An error that carries a token is formatted with that token's display form.
	            msg = String.Format(
	                Properties.Resources.UnexpectedTokenErrorMsg,
	                GetTokenErrorDisplay(ex.Token));
	        }
	        // CharPositionInLine counts from 0, so 1 is added to give a one-based column; ex.Line
	        // is passed on unchanged.
	        throw new LexerFailedException(msg, ex)
	        {
	            Line = ex.Line,
	            Column = ex.CharPositionInLine + 1
	        };
	    }


}
}
