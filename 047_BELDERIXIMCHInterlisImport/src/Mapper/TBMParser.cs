/*
 * Parses a token stream of mapping definitions into a tree of Mapping, TopicMapping, TableMapping,
 * AttributeMapping, DomainMapping and ValueMapping objects, with one recursive-descent method per
 * grammar rule built on the Antlr.Runtime Parser base class. mapping reads a whole input up to
 * EOF, while parseSourceTarget reads only the header, the leading comments and the optional source
 * and target lines. Blank tokens are read by ws, ruleEnd, readComments and readEmptyLines, which
 * push each comment with a position number into the shared comments list; ruleEnd then hands that
 * list to the element just built and clears it. Alternatives are chosen by DFA subclasses whose
 * Predict looks past blank tokens to the next keyword, and by synpred methods that trial-match a
 * few tokens with actions switched off and then rewind. A syntax error that reaches
 * DisplayRecognitionError becomes a ParserFailedException carrying a line and a 1-based column.
 */
namespace  BELDERIX.IM.CH.InterlisImport.Mapper 
{
	using System;
	using Antlr.Runtime;
	using Hashtable = System.Collections.Hashtable;
	
	using IList 		= System.Collections.IList;
	using ArrayList 	= System.Collections.ArrayList;


/// <summary>
/// All parse state lives in the instance (the comment buffer, the DFA predictors and the inherited
/// recognizer state), so calls on one instance must not overlap, and each rule method continues
/// from wherever the previous call left the token stream.
/// </summary>
public class TBMParser : Parser 
{
	/// <summary>
	/// Token type codes. Each value is the index of the same name in tokenNames, e.g. WHITESPACE is
	/// 4 and tokenNames[4] is "WHITESPACE". Several decisions test ranges such as NEWLINE to
	/// ATTRIBUTE (5 to 7) or TARGET to TOPIC (15 to 17), so renumbering or reordering these
	/// constants changes which tokens those tests accept.
	/// </summary>
	public const int DEFAULT = 9;
	public const int ATTRIBUTE = 7;
	public const int TABLE = 16;
	public const int WHITESPACE = 4;
	public const int SOURCE = 14;
	public const int TARGET = 15;
	public const int VALUE = 19;
	/// <summary>
	/// End-of-input marker returned by LA and LT once the stream is used up; NextToken stops on it
	/// because it is none of the three blank types.
	/// </summary>
	public const int EOF = -1;
	public const int DOMAIN = 10;
	public const int PARENT = 13;
	public const int NAME = 20;
	public const int NEWLINE = 5;
	public const int UNKNOWN = 18;
	public const int TOPIC = 17;
	public const int ARROW = 8;
	public const int LABELING = 12;
	public const int COMMENT = 6;
	public const int END = 11;
	 /// <summary>
	 /// One predictor object per grammar decision, created in InitializeCyclicDFAs; the rule
	 /// methods call Predict on them to choose between an optional part, a loop iteration or an
	 /// exit.
	 /// </summary>
	 protected DFA4 dfa4 ;
	 protected DFA6 dfa6 ;
	 protected DFA7 dfa7 ;
	 protected DFA8 dfa8 ;
	 protected DFA9 dfa9 ;
	 protected DFA16 dfa16 ;
	 protected DFA17 dfa17 ;
	 protected DFA18 dfa18 ;
	 protected DFA19 dfa19 ;
	 protected DFA21 dfa21 ;
	 protected DFA20 dfa20 ;
	 protected DFA22 dfa22 ;
	 protected DFA23 dfa23 ;
	 protected DFA24 dfa24 ;
	/// <summary>
	/// Encoded state tables for each decision, one group of six strings per DFA class. They are
	/// unpacked once into the static arrays further down, which the DFA constructors copy into
	/// their fields.
	/// </summary>
	private const string DFA4_eotS =
	    "\x0006\xFFFF";
	private const string DFA4_eofS =
	    "";
	private const string DFA4_minS =
	    "";
	private const string DFA4_maxS =
	    "";
	private const string DFA4_acceptS =
	    "";
	private const string DFA4_specialS =
	    "\x0006\xFFFF}>";
	private const string DFA6_eotS =
	    "\x0006\xFFFF";
	private const string DFA6_eofS =
	    "";
	private const string DFA6_minS =
	    "";
	private const string DFA6_maxS =
	    "";
	private const string DFA6_acceptS =
	    "";
	private const string DFA6_specialS =
	    "\x0006\xFFFF}>";
	private const string DFA7_eotS =
	    "\x0006\xFFFF";
	private const string DFA7_eofS =
	    "";
	private const string DFA7_minS =
	    "";
	private const string DFA7_maxS =
	    "";
	private const string DFA7_acceptS =
	    "";
	private const string DFA7_specialS =
	    "\x0006\xFFFF}>";
	private const string DFA8_eotS =
	    "\x0007\xFFFF";
	private const string DFA8_eofS =
	    "";
	private const string DFA8_minS =
	    "";
	private const string DFA8_maxS =
	    "";
	private const string DFA8_acceptS =
	    "";
	private const string DFA8_specialS =
	    "\x0007\xFFFF}>";
	private const string DFA9_eotS =
	    "\x000B\xFFFF";
	private const string DFA9_eofS =
	    "";
	private const string DFA9_minS =
	    "";
	private const string DFA9_maxS =
	    "";
	private const string DFA9_acceptS =
	    "";
	private const string DFA9_specialS =
	    "";
	private const string DFA16_eotS =
	    "\x0006\xFFFF";
	private const string DFA16_eofS =
	    "\x0006\xFFFF";
	private const string DFA16_minS =
	    "";
	private const string DFA16_maxS =
	    "";
	private const string DFA16_acceptS =
	    "";
	private const string DFA16_specialS =
	    "\x0006\xFFFF}>";
	private const string DFA17_eotS =
	    "\x0009\xFFFF";
	private const string DFA17_eofS =
	    "\x0009\xFFFF";
	private const string DFA17_minS =
	    "";
	private const string DFA17_maxS =
	    "";
	private const string DFA17_acceptS =
	    "";
	private const string DFA17_specialS =
	    "\x0009\xFFFF}>";
	private const string DFA18_eotS =
	    "\x0007\xFFFF";
	private const string DFA18_eofS =
	    "\x0007\xFFFF";
	private const string DFA18_minS =
	    "";
	private const string DFA18_maxS =
	    "";
	private const string DFA18_acceptS =
	    "";
	private const string DFA18_specialS =
	    "\x0007\xFFFF}>";
	private const string DFA19_eotS =
	    "\x0009\xFFFF";
	private const string DFA19_eofS =
	    "\x0009\xFFFF";
	private const string DFA19_minS =
	    "";
	private const string DFA19_maxS =
	    "";
	private const string DFA19_acceptS =
	    "";
	private const string DFA19_specialS =
	    "\x0009\xFFFF}>";
	private const string DFA21_eotS =
	    "\x0009\xFFFF";
	private const string DFA21_eofS =
	    "\x0009\xFFFF";
	private const string DFA21_minS =
	    "";
	private const string DFA21_maxS =
	    "";
	private const string DFA21_acceptS =
	    "";
	private const string DFA21_specialS =
	    "\x0009\xFFFF}>";
	private const string DFA20_eotS =
	    "\x0009\xFFFF";
	private const string DFA20_eofS =
	    "\x0009\xFFFF";
	private const string DFA20_minS =
	    "";
	private const string DFA20_maxS =
	    "";
	private const string DFA20_acceptS =
	    "";
	private const string DFA20_specialS =
	    "\x0009\xFFFF}>";
	private const string DFA22_eotS =
	    "\x0008\xFFFF";
	private const string DFA22_eofS =
	    "\x0008\xFFFF";
	private const string DFA22_minS =
	    "";
	private const string DFA22_maxS =
	    "";
	private const string DFA22_acceptS =
	    "";
	private const string DFA22_specialS =
	    "\x0008\xFFFF}>";
	private const string DFA23_eotS =
	    "\x0009\xFFFF";
	private const string DFA23_eofS =
	    "\x0009\xFFFF";
	private const string DFA23_minS =
	    "";
	private const string DFA23_maxS =
	    "";
	private const string DFA23_acceptS =
	    "";
	private const string DFA23_specialS =
	    "\x0009\xFFFF}>";
	private const string DFA24_eotS =
	    "\x0009\xFFFF";
	private const string DFA24_eofS =
	    "\x0009\xFFFF";
	private const string DFA24_minS =
	    "";
	private const string DFA24_maxS =
	    "";
	private const string DFA24_acceptS =
	    "";
	private const string DFA24_specialS =
	    "\x0009\xFFFF}>";


        /// <summary>
        /// Convenience constructor that starts the parse with a fresh RecognizerSharedState, so no
        /// backtracking level, failure flag or follow stack carries over from an earlier parser.
        /// </summary>
        public TBMParser(ITokenStream input)
            : this(input, new RecognizerSharedState())
        {
        }

    /// <summary>
    /// Buffer of comments read since the last hand-off. ws, ruleEnd, globalComments and
    /// readComments append to it, and ruleEnd, mapping and parseSourceTarget either attach it to an
    /// element or clear it. Because decisions only peek at comments without consuming them, a
    /// comment in front of a keyword is consumed by that rule's own ws(0) and so ends up on the
    /// element the rule builds.
    /// </summary>
    private System.Collections.Generic.List<Comment> comments = 
        new System.Collections.Generic.List<Comment>();
	/// <summary>
	/// The type of the first token at the input's position that is no white space, line break or
	/// comment: each decision of this grammar takes its alternative from that keyword.
	/// </summary>
	private static int NextToken(IIntStream input)
	{
	    // LA is 1-based: LA(1) is the next unconsumed token, LA(2) the one after it. For the
	    // stream WHITESPACE NEWLINE SOURCE the loop moves i from 1 to 3 and returns SOURCE,
	    // without consuming anything.
	    int i = 1;
	    int type;
	    while ((type = input.LA(i)) == WHITESPACE || type == NEWLINE || type == COMMENT)
	        i++;
	    return type;
	}

	/// <summary>
	/// Shares the given recognizer state with the base class, which holds the backtracking level,
	/// the failed flag and the follow stack used by every rule below.
	/// </summary>
	public TBMParser(ITokenStream input, RecognizerSharedState state)
		:base(input, state)
	{
		// Has to run before any rule method, since those call Predict on the dfa fields and would
		// otherwise meet null references.
		InitializeCyclicDFAs();

	}

	/// <summary>
	/// Indexed by token type, so error messages can turn a type code back into its name.
	/// </summary>
	public override string[] TokenNames {
		get { return tokenNames; }
	}
	/// <summary>
	/// Fixed path string naming the grammar file this parser belongs to; the value is only reported
	/// and is not read from disk here.
	/// </summary>
	public override string GrammarFileName {
		get { return "D:\\Sandbox\\main\\Interlis\\InterlisImport\\Mapper\\TBM.g";} 
	}

	// $ANTLR start "ws"
	public void ws(int position) {
	   // Consumes a run of zero or more COMMENT, WHITESPACE and NEWLINE tokens in any order and
	   // stops at the first other token without consuming it. Each comment goes into the buffer
	   // tagged with the caller's position number. Callers number the blank gaps of their rule in
	   // order, e.g. domain passes 0 before its keyword and 1 right after it, so a comment between
	   // the DOMAIN keyword and its name is stored with position 1.
	   IToken c=null;

		try 
    	{
	    	{
	    		do 
	    		{
	    		    // alt1 starts at 4, which no case below handles, so any token other than the
	    		    // three blank types falls to default and leaves the loop.
	    		    int alt1 = 4;
	    		    switch ( input.LA(1) ) 
	    		    {
	    		    case COMMENT:
	    		    	{
	    		        alt1 = 1;
	    		        }
	    		        break;
	    		    case WHITESPACE:
	    		    	{
	    		        alt1 = 2;
	    		        }
	    		        break;
	    		    case NEWLINE:
	    		    	{
	    		        alt1 = 3;
	    		        }
	    		        break;
	    		
	    		    }
	    		
	    			switch (alt1) 
	    			{
	    				case 1 :
	    					{
	    						// Match returns the consumed token so its text can be kept. While
	    						// backtracking, a mismatch sets state.failed instead of throwing,
	    						// which is why every Match and every rule call is followed by a
	    						// failed check.
	    						c=(IToken)Match(input,COMMENT,FOLLOW_COMMENT_in_ws387); if (state.failed) return ;

	    						// Comments are stored only outside backtracking, so trial matches
	    						// run by the synpred methods never leave entries for input that is
	    						// rewound afterwards.
	    						if ( (state.backtracking==0) ) 
	    						{
	    						   comments.Add(new Comment(position, c.Text)); 
	    						}
	    
	    					}
	    					break;
	    				case 2 :
	    					{
	    						Match(input,WHITESPACE,FOLLOW_WHITESPACE_in_ws401); if (state.failed) return ;

	    					}
	    					break;
	    				case 3 :
	    					{
	    						Match(input,NEWLINE,FOLLOW_NEWLINE_in_ws405); if (state.failed) return ;

	    					}
	    					break;
	    			
	    				default:
	    				// A token that is not blank ends the loop, including EOF; an empty gap is
	    				// a valid result.
	    				goto loop1;
	    			}
	    		
	    	    } while (true);
	    		
	    		loop1:
	    			;	// Stops C# compiler whinging that label 'loop1' has no statements

	    	}

	    }
		catch (RecognitionException re) 
		{
			// ReportError passes the exception to DisplayRecognitionError, which in this class
			// throws ParserFailedException, so the parse normally stops here; Recover is reached
			// only when ReportError returns without displaying, as the runtime does while it is
			// already in error recovery.
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return ;
    }
	// $ANTLR end "ws"


	// $ANTLR start "ruleEnd"
	public void ruleEnd(int position, MappingBase element) {
	   // Closes one definition line: an optional WHITESPACE, then either a single trailing COMMENT
	   // or a NEWLINE, or nothing when the next token already begins something else, such as EOF
	   // or the next keyword. It then passes every comment gathered since the last hand-off,
	   // including those ws read earlier in the same rule, to element and clears the buffer. This
	   // is why each rule calls ruleEnd only after its result object exists.
	   IToken c=null;

		try 
    	{
	    	{
	    		// alt2 stays 2 (no whitespace to consume) unless the next token is WHITESPACE and
	    		// synpred1 confirms it.
	    		int alt2 = 2;
	    		int LA2_0 = input.LA(1);
	    		
	    		if ( (LA2_0 == WHITESPACE) )
	    		{
	    		    int LA2_1 = input.LA(2);
	    		    
	    		    // The trial match runs with actions switched off and rewinds, so deciding here
	    		    // consumes nothing.
	    		    if ( (synpred1_TBM()) )
	    		    {
	    		        alt2 = 1;
	    		    }
	    		}
	    		else if ( (LA2_0 == EOF || (LA2_0 >= NEWLINE && LA2_0 <= ATTRIBUTE) || (LA2_0 >= DOMAIN && LA2_0 <= END) || (LA2_0 >= TARGET && LA2_0 <= TOPIC) || LA2_0 == VALUE) )
	    		{
	    		    // These tokens may follow a line without whitespace. The range tests rely on
	    		    // the numeric order of the constants: NEWLINE to ATTRIBUTE covers NEWLINE,
	    		    // COMMENT and ATTRIBUTE; DOMAIN to END covers DOMAIN and END; TARGET to TOPIC
	    		    // covers TARGET, TABLE and TOPIC. Any other token, for instance NAME or ARROW
	    		    // directly after a complete line, ends in NoViableAltException.
	    		    alt2 = 2;
	    		}
	    		else 
	    		{
	    		    // During a trial match a dead end only flags failure so that the synpred
	    		    // wrapper can rewind; outside backtracking it is a real syntax error and goes
	    		    // to the catch below.
	    		    if ( state.backtracking > 0 ) {state.failed = true; return ;}
	    		    NoViableAltException nvae_d2s0 =
	    		        new NoViableAltException("", 2, 0, input);
	    		
	    		    throw nvae_d2s0;
	    		}
	    		switch (alt2) 
	    		{
	    		    case 1 :
	    		        {
	    		        	Match(input,WHITESPACE,FOLLOW_WHITESPACE_in_ruleEnd485); if (state.failed) return ;

	    		        }
	    		        break;
	    		
	    		}
	    		
	    		// alt3 = 3 is the empty alternative: the line end is neither a comment nor a line
	    		// break of its own.
	    		int alt3 = 3;
	    		switch ( input.LA(1) ) 
	    		{
	    		case COMMENT:
	    			{
	    		    int LA3_1 = input.LA(2);
	    		    
	    		    // A COMMENT is taken as the line's own trailing comment when synpred2 matches
	    		    // it; otherwise alt3 stays 3 and the comment is left for the next ws.
	    		    if ( (synpred2_TBM()) )
	    		    {
	    		        alt3 = 1;
	    		    }
	    		    }
	    			break;
	    		case NEWLINE:
	    			{
	    		    int LA3_2 = input.LA(2);
	    		    
	    		    if ( (synpred3_TBM()) )
	    		    {
	    		        alt3 = 2;
	    		    }
	    		    }
	    			break;
	    		// These tokens mean the line ends with no comment or line break of its own, e.g. a
	    		// last line directly before EOF; they are left unconsumed for the caller.
	    		case EOF:
	    		case WHITESPACE:
	    		case ATTRIBUTE:
	    		case DOMAIN:
	    		case END:
	    		case TARGET:
	    		case TABLE:
	    		case TOPIC:
	    		case VALUE:
	    			{
	    		    alt3 = 3;
	    		    }
	    			break;
	    		// Tokens such as NAME, ARROW, PARENT or LABELING cannot follow a completed line,
	    		// so they are reported here.
	    		default:
	    		    if ( state.backtracking > 0 ) {state.failed = true; return ;}
	    		    NoViableAltException nvae_d3s0 =
	    		        new NoViableAltException("", 3, 0, input);
	    		
	    		    throw nvae_d3s0;
	    		}
	    		switch (alt3) 
	    		{
	    		    case 1 :
	    		        {
	    		        	// Only one trailing comment is consumed here; further comments on
	    		        	// later lines are left for the next ws or readComments call.
	    		        	c=(IToken)Match(input,COMMENT,FOLLOW_COMMENT_in_ruleEnd500); if (state.failed) return ;

	    		        	if ( (state.backtracking==0) ) 
	    		        	{
	    		        	   comments.Add(new Comment(position, c.Text)); 
	    		        	}

	    		        }
	    		        break;
	    		    case 2 :
	    		        {
	    		        	// At most one NEWLINE is consumed; further empty lines are left for
	    		        	// the next rule's ws(0).
	    		        	Match(input,NEWLINE,FOLLOW_NEWLINE_in_ruleEnd519); if (state.failed) return ;

	    		        }
	    		        break;
	    		
	    		}
	    		
	    		// The hand-off happens even when no comment was read, so AddComments can receive
	    		// an empty list; clearing afterwards keeps one comment from being attached to two
	    		// elements.
	    		if ( (state.backtracking==0) )
	    		{
	    		  		element.AddComments( comments );
	    		  			comments.Clear(); 
	    		}
	    	}

	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return ;
    }
	// $ANTLR end "ruleEnd"


	public class parseSourceTarget_return : ParserRuleReturnScope<IToken> {
		/// <summary>
		/// Result of parseSourceTarget. Start and Stop from the base scope mark the first token
		/// looked at and the last token consumed; source and target are filled with empty
		/// specifications when their lines are absent.
		/// </summary>
		public SourceSpecification source;
		public TargetSpecification target;
	};

	// $ANTLR start "parseSourceTarget"
	public TBMParser.parseSourceTarget_return parseSourceTarget() {
	    // Reads only the start of an input: the header, the leading comment blocks, then an
	    // optional source line and an optional target line. EOF is not required, so whatever
	    // follows stays unread. The comments from the header and the leading blocks are dropped by
	    // clearing the buffer rather than attached to anything.
	    TBMParser.parseSourceTarget_return retval = new TBMParser.parseSourceTarget_return();
	    // LT(1) is the first token not yet consumed, which may be a blank token rather than a
	    // keyword.
	    retval.Start = input.LT(1);
	    SourceSpecification source1 = null;
	    TargetSpecification target2 = null;

		try 
    	{
	    	{
	    		PushFollow(FOLLOW_header_in_parseSourceTarget552);
	    		header();
	    		// Every rule call is bracketed by PushFollow and state._fsp--. The pop comes
	    		// before the failed check, so the follow stack stays balanced even when the call
	    		// has only flagged failure.
	    		state._fsp--;
	    		if (state.failed) return retval;
	    		if ( (state.backtracking==0) )
	    		{
	    		   // Header comments are discarded here, before globalComments starts filling the
	    		   // buffer again.
	    		   comments.Clear(); 
	    		}
	    		PushFollow(FOLLOW_globalComments_in_parseSourceTarget565);
	    		globalComments(0);
	    		state._fsp--;
	    		if (state.failed) return retval;
	    		if ( (state.backtracking==0) )
	    		{
	    		   comments.Clear(); 
	    		}
	    		int alt4 = 2;
	    		// dfa4 looks past blank tokens, so a source line preceded by empty lines or
	    		// comments is still chosen; those blanks are then consumed by source's own ws(0).
	    		alt4 = dfa4.Predict(input);
	    		switch (alt4) 
	    		{
	    		    case 1 :
	    		        {
	    		        	PushFollow(FOLLOW_source_in_parseSourceTarget579);
	    		        	source1 = source();
	    		        	state._fsp--;
	    		        	if (state.failed) return retval;
	    		        	if ( (state.backtracking==0) )
	    		        	{
	    		        	   retval.source = source1; 
	    		        	}
	    		
	    		        }
	    		        break;
	    		
	    		}
	    		
	    		// An absent source line yields an empty SourceSpecification, so callers get an
	    		// object back; like every action, this is skipped while backtracking.
	    		if ( (state.backtracking==0) && retval.source == null )
	    		  retval.source = new SourceSpecification(); 
	    		
	    		int alt5 = 2;
	    		int LA5_0 = input.LA(1);
	    		
	    		// Unlike the other optional parts, this choice tests LA(1) directly: WHITESPACE,
	    		// NEWLINE or COMMENT (types 4 to 6) or a TARGET token selects target.
	    		if ( ((LA5_0 >= WHITESPACE && LA5_0 <= COMMENT) || LA5_0 == TARGET) )
	    		{
	    		    alt5 = 1;
	    		}
	    		switch (alt5) 
	    		{
	    		    case 1 :
	    		        {
	    		        	PushFollow(FOLLOW_target_in_parseSourceTarget607);
	    		        	target2 = target();
	    		        	state._fsp--;
	    		        	if (state.failed) return retval;
	    		        	if ( (state.backtracking==0) )
	    		        	{
	    		        	   retval.target = target2; 
	    		        	}
	    		
	    		        }
	    		        break;
	    		
	    		}
	    		
	    		if ( (state.backtracking==0) && retval.target == null )
	    		  retval.target = new TargetSpecification(); 
	    	}
	    	// LT(-1) is the last token consumed, so Start and Stop together span exactly what this
	    	// call read.
	    	retval.Stop = input.LT(-1);

	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return retval;
    }
	// $ANTLR end "parseSourceTarget"


	// $ANTLR start "mapping"
	public Mapping mapping() {
	    // Parses a whole input up to EOF and returns the Mapping tree. The order is: header,
	    // leading comment blocks attached to the Mapping itself with position 0, optional source
	    // and target lines, any mix of domain and topic blocks in input order, then the trailing
	    // blanks, whose comments are also attached to the Mapping with position 1. result stays
	    // null until the header has been read, and Source and Target are assigned only when their
	    // lines are present.
	    Mapping result = null;
	    SourceSpecification source3 = null;
	    TargetSpecification target4 = null;
	    DomainMapping domain5 = null;
	    TopicMapping topic6 = null;

		try 
    	{
	    	{
	    		PushFollow(FOLLOW_header_in_mapping647);
	    		header();
	    		state._fsp--;
	    		if (state.failed) return result;
	    		if ( (state.backtracking==0) )
	    		{
	    		   // The Mapping is created right after the header so the later actions have an
	    		   // object to add to; the header's comments are dropped at the same time.
	    		   result = new Mapping(); comments.Clear(); 
	    		}
	    		PushFollow(FOLLOW_globalComments_in_mapping660);
	    		globalComments(0);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		if ( (state.backtracking==0) )
	    		{
	    		  // Leading comment blocks belong to the Mapping as a whole rather than to the
	    		  // source line or first block that follows them.
	    		  result.AddComments( comments ); comments.Clear(); 
	    		}
	    		int alt6 = 2;
	    		// dfa6 and dfa7 both skip blank tokens before testing for SOURCE and TARGET, so
	    		// each of these lines may sit after empty lines or comments.
	    		alt6 = dfa6.Predict(input);
	    		switch (alt6) 
	    		{
	    		    case 1 :
	    		        {
	    		        	PushFollow(FOLLOW_source_in_mapping674);
	    		        	source3 = source();
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	if ( (state.backtracking==0) )
	    		        	{
	    		        	   result.Source = source3; 
	    		        	}
	    		
	    		        }
	    		        break;
	    		
	    		}
	    		
	    		int alt7 = 2;
	    		alt7 = dfa7.Predict(input);
	    		switch (alt7) 
	    		{
	    		    case 1 :
	    		        {
	    		        	PushFollow(FOLLOW_target_in_mapping692);
	    		        	target4 = target();
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	if ( (state.backtracking==0) )
	    		        	{
	    		        	   result.Target = target4; 
	    		        	}
	    		
	    		        }
	    		        break;
	    		
	    		}
	    		
	    		// Each iteration asks dfa8 for the next keyword after the blanks: DOMAIN gives 1,
	    		// TOPIC gives 2, anything else gives 3 and leaves the loop. Blanks followed by EOF
	    		// therefore end the loop, whether zero or many blocks were added.
	    		do 
	    		{
	    		    int alt8 = 3;
	    		    alt8 = dfa8.Predict(input);
	    		    switch (alt8) 
	    			{
	    				case 1 :
	    					{
	    						PushFollow(FOLLOW_domain_in_mapping710);
	    						domain5 = domain();
	    						state._fsp--;
	    						if (state.failed) return result;
	    						if ( (state.backtracking==0) )
	    						{
	    						   // Blocks are added in the order they appear, with domain and
	    						   // topic blocks interleaved as written.
	    						   result.Add( domain5 ); 
	    						}
	    
	    					}
	    					break;
	    				case 2 :
	    					{
	    						PushFollow(FOLLOW_topic_in_mapping724);
	    						topic6 = topic();
	    						state._fsp--;
	    						if (state.failed) return result;
	    						if ( (state.backtracking==0) )
	    						{
	    						   result.Add( topic6 ); 
	    						}
	    
	    					}
	    					break;
	    			
	    				default:
	    				goto loop8;
	    			}
	    		
	    	    } while (true);
	    		
	    		loop8:
	    			;	// Stops C# compiler whinging that label 'loop8' has no statements

	    		
	    		// Trailing blanks are read with position 1, and the EOF match then requires that
	    		// nothing else is left. For example, a stray NAME at the top level exits the loop
	    		// and fails right here with a mismatched-token error.
	    		PushFollow(FOLLOW_ws_in_mapping741);
	    		ws(1);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,EOF,FOLLOW_EOF_in_mapping744); if (state.failed) return result;
	    		if ( (state.backtracking==0) )
	    		{
	    		  // Comments after the last block are attached to the Mapping, so no comment read
	    		  // by this call is left in the buffer.
	    		  result.AddComments( comments );  comments.Clear(); 
	    		}
	    	}

	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return result;
    }
	// $ANTLR end "mapping"


	// $ANTLR start "header"
	public void header() {
		// Skips leading empty lines, then reads a header block only when the first remaining token
		// is a COMMENT whose text starts with "HEADER/". In that case the whole run of adjacent
		// comments and the empty lines after it are consumed, and their comments go to the buffer
		// with position 0 for the caller to discard. Without such a comment nothing more is read
		// and the caller continues with the leading comment blocks.
		try 
    	{
	    	PushFollow(FOLLOW_readEmptyLines_in_header797);
	    	readEmptyLines();
	    	state._fsp--;
	    	if (state.failed) return ;
	    	int alt9 = 2;
	    	// Unlike most decisions, dfa9 inspects LT(1) itself without skipping blanks;
	    	// readEmptyLines has just consumed the empty lines in front of it.
	    	alt9 = dfa9.Predict(input);
	    	switch (alt9) 
	    	{
	    	    case 1 :
	    	        {
	    	        	// The dfa9 condition is checked again as a predicate; outside backtracking
	    	        	// a mismatch throws FailedPredicateException, during backtracking it only
	    	        	// flags failure.
	    	        	if ( !(( input.LT(1).Type == COMMENT &&
		    		    input.LT(1).Text.StartsWith("HEADER/") )) )
	    	        	{
	    	        	    if ( state.backtracking > 0 ) {state.failed = true; return ;}
	    	        	    throw new FailedPredicateException(input, "header", " input.LT(1).Type == COMMENT &&\r\n\t    input.LT(1).Text.StartsWith(\"HEADER/\")");
	    	        	}
	    	        	PushFollow(FOLLOW_readComments_in_header809);
	    	        	// readComments(0) reads the HEADER/ comment together with every comment
	    	        	// directly after it, as one header block.
	    	        	readComments(0);
	    	        	state._fsp--;
	    	        	if (state.failed) return ;
	    	        	PushFollow(FOLLOW_readEmptyLines_in_header812);
	    	        	readEmptyLines();
	    	        	state._fsp--;
	    	        	if (state.failed) return ;
	    	        }
	    	        break;
	    	    case 2 :
	    	        {
	    	        }
	    	        break;
	    	
	    	}
	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return ;
    }
	// $ANTLR end "header"


	// $ANTLR start "globalComments"
	public void globalComments(int position) {
	    // Reads comment blocks at the top of the input, recursing once per block; each block is
	    // one or more COMMENT tokens plus the empty lines after it, stored with the given
	    // position. A block is taken only when synpred4 sees the comment run end in an optional
	    // WHITESPACE and then a NEWLINE or EOF. Otherwise the COMMENT is left alone: COMMENT
	    // SOURCE fails the trial, so the comment is later read by source's ws(0) and attached to
	    // the source line.
	    IToken c=null;

		try 
    	{
	    	int alt10 = 2;
	    	int LA10_0 = input.LA(1);
	    	
	    	if ( (LA10_0 == COMMENT) )
	    	{
	    	    int LA10_1 = input.LA(2);
	    	    
	    	    if ( (synpred4_TBM()) )
	    	    {
	    	        alt10 = 1;
	    	    }
	    	    else 
	    	    {
	    	        alt10 = 2;
	    	    }
	    	}
	    	else if ( (LA10_0 == EOF || (LA10_0 >= WHITESPACE && LA10_0 <= NEWLINE) || LA10_0 == DOMAIN || (LA10_0 >= SOURCE && LA10_0 <= TARGET) || LA10_0 == TOPIC) )
	    	{
	    	    // Tokens allowed to follow the leading blocks: EOF, WHITESPACE and NEWLINE (4 and
	    	    // 5), DOMAIN, SOURCE and TARGET (14 and 15), and TOPIC. Anything else, for example
	    	    // a TABLE keyword at the top level, ends in NoViableAltException.
	    	    alt10 = 2;
	    	}
	    	else 
	    	{
	    	    if ( state.backtracking > 0 ) {state.failed = true; return ;}
	    	    NoViableAltException nvae_d10s0 =
	    	        new NoViableAltException("", 10, 0, input);
	    	
	    	    throw nvae_d10s0;
	    	}
	    	switch (alt10) 
	    	{
	    	    case 1 :
	    	        {
	    	        	// The first comment of the block is matched here and readComments takes
	    	        	// the rest of the run, so the whole run is stored with one position.
	    	        	c=(IToken)Match(input,COMMENT,FOLLOW_COMMENT_in_globalComments901); if (state.failed) return ;

	    	        	if ( (state.backtracking==0) ) 
	    	        	{
	    	        	   comments.Add(new Comment(position, c.Text)); 
	    	        	}
	    	        	PushFollow(FOLLOW_readComments_in_globalComments914);
	    	        	readComments(position);
	    	        	state._fsp--;
	    	        	if (state.failed) return ;
	    	        	PushFollow(FOLLOW_readEmptyLines_in_globalComments917);
	    	        	readEmptyLines();
	    	        	state._fsp--;
	    	        	if (state.failed) return ;
	    	        	PushFollow(FOLLOW_globalComments_in_globalComments919);
	    	        	// The recursion continues with the next block; recursion depth equals the
	    	        	// number of blocks, and the innermost call takes the empty alternative.
	    	        	globalComments(position);
	    	        	state._fsp--;
	    	        	if (state.failed) return ;

	    	        }
	    	        break;
	    	    case 2 :
	    	        {
	    	        }
	    	        break;
	    	
	    	}
	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return ;
    }
	// $ANTLR end "globalComments"


	// $ANTLR start "readComments"
	public void readComments(int position) {
	    // Consumes every directly adjacent COMMENT token, one per recursive call, and records each
	    // with the given position; on any token from the follow list it reads nothing. Three
	    // adjacent COMMENT tokens give three buffer entries and four nested calls, the last of
	    // which takes the empty alternative.
	    IToken c=null;

		try 
    	{
	    	int alt11 = 2;
	    	int LA11_0 = input.LA(1);
	    	
	    	if ( (LA11_0 == COMMENT) )
	    	{
	    	    int LA11_1 = input.LA(2);
	    	    
	    	    // synpred5 only matches one COMMENT, and LA(1) is already COMMENT here, so this
	    	    // trial succeeds and alt11 becomes 1.
	    	    if ( (synpred5_TBM()) )
	    	    {
	    	        alt11 = 1;
	    	    }
	    	    else 
	    	    {
	    	        alt11 = 2;
	    	    }
	    	}
	    	else if ( (LA11_0 == EOF || (LA11_0 >= WHITESPACE && LA11_0 <= NEWLINE) || LA11_0 == DOMAIN || (LA11_0 >= SOURCE && LA11_0 <= TARGET) || LA11_0 == TOPIC) )
	    	{
	    	    // The same follow tokens as in globalComments; any other token after a comment
	    	    // run, such as NAME or TABLE, is a syntax error.
	    	    alt11 = 2;
	    	}
	    	else 
	    	{
	    	    if ( state.backtracking > 0 ) {state.failed = true; return ;}
	    	    NoViableAltException nvae_d11s0 =
	    	        new NoViableAltException("", 11, 0, input);
	    	
	    	    throw nvae_d11s0;
	    	}
	    	switch (alt11) 
	    	{
	    	    case 1 :
	    	        {
	    	        	c=(IToken)Match(input,COMMENT,FOLLOW_COMMENT_in_readComments987); if (state.failed) return ;

	    	        	if ( (state.backtracking==0) ) 
	    	        	{
	    	        	   comments.Add(new Comment(position, c.Text)); 
	    	        	}
	    	        	PushFollow(FOLLOW_readComments_in_readComments999);
	    	        	readComments(position);
	    	        	state._fsp--;
	    	        	if (state.failed) return ;

	    	        }
	    	        break;
	    	    case 2 :
	    	        {
	    	        }
	    	        break;
	    	
	    	}
	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return ;
    }
	// $ANTLR end "readComments"


	// $ANTLR start "readEmptyLines"
	public void readEmptyLines() {
		try 
    	{
	    	// Consumes lines holding nothing but an optional WHITESPACE and a NEWLINE, one line
	    	// per recursive call, without recording anything. synpred6 checks for that pair first,
	    	// so whitespace followed by something else stays in the stream: WHITESPACE NEWLINE
	    	// WHITESPACE SOURCE consumes the first two tokens and stops at the second WHITESPACE.
	    	int alt13 = 2;
	    	switch ( input.LA(1) ) 
	    	{
	    	case WHITESPACE:
	    		{
	    	    int LA13_1 = input.LA(2);
	    	    
	    	    // The trial looks at the WHITESPACE together with the token after it; only a
	    	    // following NEWLINE makes it an empty line.
	    	    if ( (synpred6_TBM()) )
	    	    {
	    	        alt13 = 1;
	    	    }
	    	    else 
	    	    {
	    	        alt13 = 2;
	    	    }
	    	    }
	    		break;
	    	case NEWLINE:
	    		{
	    	    int LA13_2 = input.LA(2);
	    	    
	    	    // With NEWLINE in front the trial has no whitespace to skip and simply matches the
	    	    // line break, so it succeeds.
	    	    if ( (synpred6_TBM()) )
	    	    {
	    	        alt13 = 1;
	    	    }
	    	    else 
	    	    {
	    	        alt13 = 2;
	    	    }
	    	    }
	    		break;
	    	case EOF:
	    	case COMMENT:
	    	case DOMAIN:
	    	case SOURCE:
	    	case TARGET:
	    	case TOPIC:
	    		{
	    	    // These tokens end the run of empty lines without consuming anything.
	    	    alt13 = 2;
	    	    }
	    		break;
	    	default:
	    	    // Tokens such as NAME or ARROW cannot start the input or follow the header, so
	    	    // they are reported here.
	    	    if ( state.backtracking > 0 ) {state.failed = true; return ;}
	    	    NoViableAltException nvae_d13s0 =
	    	        new NoViableAltException("", 13, 0, input);
	    	
	    	    throw nvae_d13s0;
	    	}
	    	
	    	switch (alt13) 
	    	{
	    	    case 1 :
	    	        {
	    	        	int alt12 = 2;
	    	        	int LA12_0 = input.LA(1);
	    	        	
	    	        	if ( (LA12_0 == WHITESPACE) )
	    	        	{
	    	        	    alt12 = 1;
	    	        	}
	    	        	switch (alt12) 
	    	        	{
	    	        	    case 1 :
	    	        	        {
	    	        	        	Match(input,WHITESPACE,FOLLOW_WHITESPACE_in_readEmptyLines1063); if (state.failed) return ;

	    	        	        }
	    	        	        break;
	    	        	
	    	        	}
	    	        	
	    	        	Match(input,NEWLINE,FOLLOW_NEWLINE_in_readEmptyLines1066); if (state.failed) return ;
	    	        	PushFollow(FOLLOW_readEmptyLines_in_readEmptyLines1069);
	    	        	readEmptyLines();
	    	        	state._fsp--;
	    	        	if (state.failed) return ;

	    	        }
	    	        break;
	    	    case 2 :
	    	        {
	    	        }
	    	        break;
	    	
	    	}
	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return ;
    }
	// $ANTLR end "readEmptyLines"


	// $ANTLR start "source"
	public SourceSpecification source() {
	    // Reads a source line: blanks, SOURCE, blanks, then either UNKNOWN or a NAME, then the
	    // line end. The result is created before parsing starts, so an object is returned even
	    // when the tokens do not match. Name is set only from a NAME token and keeps its default
	    // for UNKNOWN. The gaps are numbered 0 and 1 and the line end 2, and these numbers go with
	    // the comments stored in each place.
	    SourceSpecification result = null;
	    IToken nn=null;
		result = new SourceSpecification();
		try 
    	{
	    	{
	    		PushFollow(FOLLOW_ws_in_source1096);
	    		ws(0);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,SOURCE,FOLLOW_SOURCE_in_source1099); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_source1101);
	    		ws(1);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		int alt14 = 2;
	    		int LA14_0 = input.LA(1);
	    		
	    		// Exactly one of UNKNOWN or NAME must follow; e.g. SOURCE followed by ARROW ends
	    		// in NoViableAltException.
	    		if ( (LA14_0 == UNKNOWN) )
	    		{
	    		    alt14 = 1;
	    		}
	    		else if ( (LA14_0 == NAME) )
	    		{
	    		    alt14 = 2;
	    		}
	    		else 
	    		{
	    		    if ( state.backtracking > 0 ) {state.failed = true; return result;}
	    		    NoViableAltException nvae_d14s0 =
	    		        new NoViableAltException("", 14, 0, input);
	    		
	    		    throw nvae_d14s0;
	    		}
	    		switch (alt14) 
	    		{
	    		    case 1 :
	    		        {
	    		        	Match(input,UNKNOWN,FOLLOW_UNKNOWN_in_source1107); if (state.failed) return result;

	    		        }
	    		        break;
	    		    case 2 :
	    		        {
	    		        	nn=(IToken)Match(input,NAME,FOLLOW_NAME_in_source1114); if (state.failed) return result;
	    		        	if ( (state.backtracking==0) ) 
	    		        	{
	    		        	   result.Name = nn.Text; 
	    		        	}

	    		        }
	    		        break;
	    		
	    		}
	    		
	    		PushFollow(FOLLOW_ruleEnd_in_source1129);
	    		// ruleEnd attaches the comments from both gaps and from the line end to this
	    		// specification.
	    		ruleEnd(2, result);
	    		state._fsp--;
	    		if (state.failed) return result;
	    	}

	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return result;
    }
	// $ANTLR end "source"


	// $ANTLR start "target"
	public TargetSpecification target() {
	    // Same shape as source, for the target line: blanks, TARGET, blanks, UNKNOWN or NAME, line
	    // end at position 2. Name stays at its default for UNKNOWN.
	    TargetSpecification result = null;
	    IToken nn=null;
		result = new TargetSpecification();
		try 
    	{
	    	{
	    		PushFollow(FOLLOW_ws_in_target1153);
	    		ws(0);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,TARGET,FOLLOW_TARGET_in_target1156); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_target1158);
	    		ws(1);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		int alt15 = 2;
	    		int LA15_0 = input.LA(1);
	    		
	    		// Exactly one of UNKNOWN or NAME must follow TARGET; any other token ends in
	    		// NoViableAltException.
	    		if ( (LA15_0 == UNKNOWN) )
	    		{
	    		    alt15 = 1;
	    		}
	    		else if ( (LA15_0 == NAME) )
	    		{
	    		    alt15 = 2;
	    		}
	    		else 
	    		{
	    		    if ( state.backtracking > 0 ) {state.failed = true; return result;}
	    		    NoViableAltException nvae_d15s0 =
	    		        new NoViableAltException("", 15, 0, input);
	    		
	    		    throw nvae_d15s0;
	    		}
	    		switch (alt15) 
	    		{
	    		    case 1 :
	    		        {
	    		        	Match(input,UNKNOWN,FOLLOW_UNKNOWN_in_target1164); if (state.failed) return result;

	    		        }
	    		        break;
	    		    case 2 :
	    		        {
	    		        	nn=(IToken)Match(input,NAME,FOLLOW_NAME_in_target1171); if (state.failed) return result;
	    		        	if ( (state.backtracking==0) ) 
	    		        	{
	    		        	   result.Name = nn.Text; 
	    		        	}

	    		        }
	    		        break;
	    		
	    		}
	    		
	    		PushFollow(FOLLOW_ruleEnd_in_target1186);
	    		ruleEnd(2, result);
	    		state._fsp--;
	    		if (state.failed) return result;
	    	}

	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return result;
    }
	// $ANTLR end "target"


	// $ANTLR start "domain"
	public DomainMapping domain() {
	    // Reads DOMAIN NAME, an optional ARROW NAME, and the closing END DOMAIN pair, with
	    // optional blanks between tokens numbered 0 to 5 and the line end numbered 6. The first
	    // NAME gives the source name and the second the target name, which stays null without an
	    // arrow: DOMAIN A END DOMAIN builds DomainMapping("A", null). There is no ruleEnd before
	    // END, so comments from the whole block are attached together at the final ruleEnd.
	    DomainMapping result = null;
	    IToken f=null;
	    IToken t=null;
	    string to = null;
	    try 
    	{
	    	{
	    		PushFollow(FOLLOW_ws_in_domain1212);
	    		ws(0);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,DOMAIN,FOLLOW_DOMAIN_in_domain1215); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_domain1217);
	    		ws(1);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		f=(IToken)Match(input,NAME,FOLLOW_NAME_in_domain1222); if (state.failed) return result;
	    		int alt16 = 2;
	    		// dfa16 looks past blanks for ARROW, so the arrow may stand on a later line than
	    		// the name.
	    		alt16 = dfa16.Predict(input);
	    		switch (alt16) 
	    		{
	    		    case 1 :
	    		        {
	    		        	PushFollow(FOLLOW_ws_in_domain1227);
	    		        	ws(2);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	Match(input,ARROW,FOLLOW_ARROW_in_domain1230); if (state.failed) return result;
	    		        	PushFollow(FOLLOW_ws_in_domain1232);
	    		        	ws(3);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	t=(IToken)Match(input,NAME,FOLLOW_NAME_in_domain1237); if (state.failed) return result;
	    		        	if ( (state.backtracking==0) ) 
	    		        	{
	    		        	   to = t.Text; 
	    		        	}

	    		        }
	    		        break;
	    		
	    		}
	    		
	    		if ( (state.backtracking==0) ) 
	    		{
	    		   // The object is built only after the optional part, so to is known by then, and
	    		   // before END so the final ruleEnd has an element to attach the comments to.
	    		   result = new DomainMapping(f.Text, to); 
	    		}
	    		PushFollow(FOLLOW_ws_in_domain1261);
	    		ws(4);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,END,FOLLOW_END_in_domain1264); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_domain1266);
	    		ws(5);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,DOMAIN,FOLLOW_DOMAIN_in_domain1269); if (state.failed) return result;
	    		PushFollow(FOLLOW_ruleEnd_in_domain1271);
	    		ruleEnd(6, result);
	    		state._fsp--;
	    		if (state.failed) return result;
	    	}

	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return result;
    }
	// $ANTLR end "domain"


	// $ANTLR start "topic"
	public TopicMapping topic() {
	    // Reads TOPIC NAME with an optional ARROW NAME and closes that first line with ruleEnd(4),
	    // then reads any mix of domain and table blocks up to the END TOPIC pair. Because the
	    // object exists before the first ruleEnd, comments up to the first line end reach it
	    // there. Comments between the last child and END TOPIC (positions 5 and 6) and the closing
	    // line's comment (7) reach it in the final ruleEnd.
	    TopicMapping result = null;
	    IToken f=null;
	    IToken t=null;
	    DomainMapping domain7 = null;
	    TableMapping table8 = null;
	    string to = null;
		try 
    	{
	    	{
	    		PushFollow(FOLLOW_ws_in_topic1298);
	    		ws(0);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,TOPIC,FOLLOW_TOPIC_in_topic1301); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_topic1303);
	    		ws(1);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		f=(IToken)Match(input,NAME,FOLLOW_NAME_in_topic1308); if (state.failed) return result;
	    		int alt17 = 2;
	    		alt17 = dfa17.Predict(input);
	    		switch (alt17) 
	    		{
	    		    case 1 :
	    		        {
	    		        	PushFollow(FOLLOW_ws_in_topic1313);
	    		        	ws(2);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	Match(input,ARROW,FOLLOW_ARROW_in_topic1316); if (state.failed) return result;
	    		        	PushFollow(FOLLOW_ws_in_topic1318);
	    		        	ws(3);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	t=(IToken)Match(input,NAME,FOLLOW_NAME_in_topic1323); if (state.failed) return result;
	    		        	if ( (state.backtracking==0) ) 
	    		        	{
	    		        	   to = t.Text; 
	    		        	}

	    		        }
	    		        break;
	    		
	    		}
	    		
	    		if ( (state.backtracking==0) ) 
	    		{
	    		   // Built before the first ruleEnd, because that call hands the comments of the
	    		   // first line to this object.
	    		   result = new TopicMapping(f.Text, to); 
	    		}
	    		PushFollow(FOLLOW_ruleEnd_in_topic1347);
	    		ruleEnd(4, result);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		do 
	    		{
	    		    int alt18 = 3;
	    		    // dfa18 skips blanks: DOMAIN gives 1, TABLE gives 2, anything else gives 3 and
	    		    // leaves the loop. A nested TOPIC also leaves the loop and then fails at the
	    		    // END match below.
	    		    alt18 = dfa18.Predict(input);
	    		    switch (alt18) 
	    			{
	    				case 1 :
	    					{
	    						PushFollow(FOLLOW_domain_in_topic1353);
	    						domain7 = domain();
	    						state._fsp--;
	    						if (state.failed) return result;
	    						if ( (state.backtracking==0) ) 
	    						{
	    						   // Child domains and tables keep their input order inside the
	    						   // topic.
	    						   result.Add(domain7); 
	    						}

	    					}
	    					break;
	    				case 2 :
	    					{
	    						PushFollow(FOLLOW_table_in_topic1367);
	    						table8 = table();
	    						state._fsp--;
	    						if (state.failed) return result;
	    						if ( (state.backtracking==0) ) 
	    						{
	    						   result.Add(table8); 
	    						}

	    					}
	    					break;
	    			
	    				default:
	    				goto loop18;
	    			}
	    		
	    	    } while (true);
	    		
	    		loop18:
	    			;	// Stops C# compiler whinging that label 'loop18' has no statements

	    		
	    		PushFollow(FOLLOW_ws_in_topic1385);
	    		// Blanks after the last child are read with position 5, and after END with
	    		// position 6.
	    		ws(5);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,END,FOLLOW_END_in_topic1388); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_topic1390);
	    		ws(6);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,TOPIC,FOLLOW_TOPIC_in_topic1393); if (state.failed) return result;
	    		PushFollow(FOLLOW_ruleEnd_in_topic1395);
	    		ruleEnd(7, result);
	    		state._fsp--;
	    		if (state.failed) return result;
	    	}

	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return result;
    }
	// $ANTLR end "topic"


	// $ANTLR start "table"
	public TableMapping table() {
	    // Reads TABLE NAME, an optional ARROW NAME, an optional PARENT NAME that may itself be
	    // followed by LABELING NAME, then the line end at position 8; after that any mix of
	    // attribute, domain and value lines up to END TABLE. Gaps are numbered 0 to 7 on the first
	    // line, 9 and 10 around END, and 11 at the closing line end. TABLE T PARENT P LABELING L
	    // sets ExplicitParentName to P and LabelAttributeName to L, whereas TABLE T LABELING L
	    // ends in NoViableAltException inside ruleEnd.
	    TableMapping result = null;
	    IToken f=null;
	    IToken t=null;
	    IToken p=null;
	    IToken l=null;
	    AttributeMapping attribute9 = null;
	    DomainMapping domain10 = null;
	    ValueMapping value11 = null;
	    string to = null;
	    try 
    	{
	    	{
	    		PushFollow(FOLLOW_ws_in_table1420);
	    		ws(0);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,TABLE,FOLLOW_TABLE_in_table1423); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_table1425);
	    		ws(1);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		f=(IToken)Match(input,NAME,FOLLOW_NAME_in_table1430); if (state.failed) return result;
	    		int alt19 = 2;
	    		// dfa19 looks past blanks for ARROW; without one, to stays null for the
	    		// constructor below.
	    		alt19 = dfa19.Predict(input);
	    		switch (alt19) 
	    		{
	    		    case 1 :
	    		        {
	    		        	PushFollow(FOLLOW_ws_in_table1435);
	    		        	ws(2);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	Match(input,ARROW,FOLLOW_ARROW_in_table1438); if (state.failed) return result;
	    		        	PushFollow(FOLLOW_ws_in_table1440);
	    		        	ws(3);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	t=(IToken)Match(input,NAME,FOLLOW_NAME_in_table1445); if (state.failed) return result;
	    		        	if ( (state.backtracking==0) ) 
	    		        	{
	    		        	   to = t.Text; 
	    		        	}

	    		        }
	    		        break;
	    		
	    		}
	    		
	    		if ( (state.backtracking==0) ) 
	    		{
	    		   // Created before the PARENT and LABELING parts, because those set properties on
	    		   // this object.
	    		   result = new TableMapping(f.Text, to); 
	    		}
	    		int alt21 = 2;
	    		// dfa21 looks past blanks for PARENT; the LABELING part is nested inside, so it is
	    		// reachable only after a parent name.
	    		alt21 = dfa21.Predict(input);
	    		switch (alt21) 
	    		{
	    		    case 1 :
	    		        {
	    		        	PushFollow(FOLLOW_ws_in_table1471);
	    		        	ws(4);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	Match(input,PARENT,FOLLOW_PARENT_in_table1474); if (state.failed) return result;
	    		        	PushFollow(FOLLOW_ws_in_table1476);
	    		        	ws(5);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	p=(IToken)Match(input,NAME,FOLLOW_NAME_in_table1481); if (state.failed) return result;
	    		        	if ( (state.backtracking==0) ) 
	    		        	{
	    		        	   result.ExplicitParentName = p.Text; 
	    		        	}
	    		        	int alt20 = 2;
	    		        	// dfa20 looks past blanks for LABELING after the parent name.
	    		        	alt20 = dfa20.Predict(input);
	    		        	switch (alt20) 
	    		        	{
	    		        	    case 1 :
	    		        	        {
	    		        	        	PushFollow(FOLLOW_ws_in_table1495);
	    		        	        	ws(6);
	    		        	        	state._fsp--;
	    		        	        	if (state.failed) return result;
	    		        	        	Match(input,LABELING,FOLLOW_LABELING_in_table1498); if (state.failed) return result;
	    		        	        	PushFollow(FOLLOW_ws_in_table1500);
	    		        	        	ws(7);
	    		        	        	state._fsp--;
	    		        	        	if (state.failed) return result;
	    		        	        	l=(IToken)Match(input,NAME,FOLLOW_NAME_in_table1505); if (state.failed) return result;
	    		        	        	if ( (state.backtracking==0) ) 
	    		        	        	{
	    		        	        	   result.LabelAttributeName = l.Text; 
	    		        	        	}

	    		        	        }
	    		        	        break;
	    		        	
	    		        	}
	    		        	
	    		        }
	    		        break;
	    		
	    		}
	    		
	    		PushFollow(FOLLOW_ruleEnd_in_table1529);
	    		// The first line's comments go to the table here, before the child lines start
	    		// adding their own.
	    		ruleEnd(8, result);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		do 
	    		{
	    		    int alt22 = 4;
	    		    // dfa22 skips blanks: ATTRIBUTE gives 1, DOMAIN gives 2, VALUE gives 3,
	    		    // anything else gives 4 and leaves the loop, e.g. END for the closing pair.
	    		    alt22 = dfa22.Predict(input);
	    		    switch (alt22) 
	    			{
	    				case 1 :
	    					{
	    						PushFollow(FOLLOW_attribute_in_table1535);
	    						attribute9 = attribute();
	    						state._fsp--;
	    						if (state.failed) return result;
	    						if ( (state.backtracking==0) ) 
	    						{
	    						   // Attribute, domain and value children are added in input
	    						   // order.
	    						   result.Add(attribute9); 
	    						}

	    					}
	    					break;
	    				case 2 :
	    					{
	    						PushFollow(FOLLOW_domain_in_table1549);
	    						domain10 = domain();
	    						state._fsp--;
	    						if (state.failed) return result;
	    						if ( (state.backtracking==0) ) 
	    						{
	    						   result.Add(domain10); 
	    						}

	    					}
	    					break;
	    				case 3 :
	    					{
	    						PushFollow(FOLLOW_value_in_table1563);
	    						value11 = value();
	    						state._fsp--;
	    						if (state.failed) return result;
	    						if ( (state.backtracking==0) ) 
	    						{
	    						   result.Add(value11); 
	    						}

	    					}
	    					break;
	    			
	    				default:
	    				goto loop22;
	    			}
	    		
	    	    } while (true);
	    		
	    		loop22:
	    			;	// Stops C# compiler whinging that label 'loop22' has no statements

	    		
	    		PushFollow(FOLLOW_ws_in_table1581);
	    		// Blanks before END are read with position 9, and blanks between END and TABLE
	    		// with position 10.
	    		ws(9);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,END,FOLLOW_END_in_table1584); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_table1586);
	    		ws(10);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,TABLE,FOLLOW_TABLE_in_table1589); if (state.failed) return result;
	    		PushFollow(FOLLOW_ruleEnd_in_table1591);
	    		ruleEnd(11, result);
	    		state._fsp--;
	    		if (state.failed) return result;
	    	}

	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return result;
    }
	// $ANTLR end "table"


	// $ANTLR start "attribute"
	public AttributeMapping attribute() {
	    // Reads one ATTRIBUTE line: NAME, an optional ARROW NAME, an optional DEFAULT NAME, in
	    // that order, then the line end at position 6; there is no closing END. DefaultValue takes
	    // the text of the NAME after DEFAULT, so ATTRIBUTE a ARROW b DEFAULT c yields
	    // AttributeMapping("a", "b") with DefaultValue "c". Writing DEFAULT before the arrow
	    // leaves ARROW for ruleEnd, which rejects it.
	    AttributeMapping result = null;
	    IToken f=null;
	    IToken t=null;
	    IToken v=null;
	    string to = null;
	    try 
    	{
	    	{
	    		PushFollow(FOLLOW_ws_in_attribute1615);
	    		ws(0);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,ATTRIBUTE,FOLLOW_ATTRIBUTE_in_attribute1618); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_attribute1620);
	    		ws(1);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		f=(IToken)Match(input,NAME,FOLLOW_NAME_in_attribute1625); if (state.failed) return result;
	    		int alt23 = 2;
	    		// dfa23 looks past blanks for ARROW; without one, to stays null for the
	    		// constructor.
	    		alt23 = dfa23.Predict(input);
	    		switch (alt23) 
	    		{
	    		    case 1 :
	    		        {
	    		        	PushFollow(FOLLOW_ws_in_attribute1634);
	    		        	ws(2);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	Match(input,ARROW,FOLLOW_ARROW_in_attribute1637); if (state.failed) return result;
	    		        	PushFollow(FOLLOW_ws_in_attribute1639);
	    		        	ws(3);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	t=(IToken)Match(input,NAME,FOLLOW_NAME_in_attribute1644); if (state.failed) return result;
	    		        	if ( (state.backtracking==0) ) 
	    		        	{
	    		        	   to = t.Text; 
	    		        	}

	    		        }
	    		        break;
	    		
	    		}
	    		
	    		if ( (state.backtracking==0) ) 
	    		{
	    		   // Built before the DEFAULT part, because that part sets a property on this
	    		   // object.
	    		   result = new AttributeMapping(f.Text, to); 
	    		}
	    		int alt24 = 2;
	    		// dfa24 looks past blanks for DEFAULT.
	    		alt24 = dfa24.Predict(input);
	    		switch (alt24) 
	    		{
	    		    case 1 :
	    		        {
	    		        	PushFollow(FOLLOW_ws_in_attribute1673);
	    		        	ws(4);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	Match(input,DEFAULT,FOLLOW_DEFAULT_in_attribute1676); if (state.failed) return result;
	    		        	PushFollow(FOLLOW_ws_in_attribute1678);
	    		        	ws(5);
	    		        	state._fsp--;
	    		        	if (state.failed) return result;
	    		        	v=(IToken)Match(input,NAME,FOLLOW_NAME_in_attribute1683); if (state.failed) return result;
	    		        	if ( (state.backtracking==0) ) 
	    		        	{
	    		        	   result.DefaultValue = v.Text; 
	    		        	}

	    		        }
	    		        break;
	    		
	    		}
	    		
	    		PushFollow(FOLLOW_ruleEnd_in_attribute1697);
	    		ruleEnd(6, result);
	    		state._fsp--;
	    		if (state.failed) return result;
	    	}

	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return result;
    }
	// $ANTLR end "attribute"


	// $ANTLR start "value"
	public ValueMapping value() {
	    // Reads VALUE NAME ARROW NAME with the arrow required, then the line end at position 4;
	    // both names go straight to ValueMapping. VALUE x followed by anything other than blanks
	    // and ARROW fails at the ARROW match, and result is then still null.
	    ValueMapping result = null;
	    IToken f=null;
	    IToken t=null;
	    try 
    	{
	    	{
	    		PushFollow(FOLLOW_ws_in_value1713);
	    		ws(0);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,VALUE,FOLLOW_VALUE_in_value1716); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_value1718);
	    		ws(1);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		f=(IToken)Match(input,NAME,FOLLOW_NAME_in_value1724); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_value1726);
	    		ws(2);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		Match(input,ARROW,FOLLOW_ARROW_in_value1729); if (state.failed) return result;
	    		PushFollow(FOLLOW_ws_in_value1731);
	    		ws(3);
	    		state._fsp--;
	    		if (state.failed) return result;
	    		t=(IToken)Match(input,NAME,FOLLOW_NAME_in_value1736); if (state.failed) return result;
	    		if ( (state.backtracking==0) ) 
	    		{
	    		   // The object is created only once both names are read, so ruleEnd can attach
	    		   // the comments from positions 0 to 3 and its own.
	    		   result = new ValueMapping(f.Text, t.Text); 
	    		}
	    		PushFollow(FOLLOW_ruleEnd_in_value1746);
	    		ruleEnd(4, result);
	    		state._fsp--;
	    		if (state.failed) return result;
	    	}

	    }
		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		finally 
    	{
        }
        return result;
    }
	// $ANTLR end "value"

	// $ANTLR start "synpred1_TBM"
	public void synpred1_TBM_fragment() {
	    {
	    	// Trial body for ruleEnd's whitespace choice: a single WHITESPACE token.
	    	Match(input,WHITESPACE,FOLLOW_WHITESPACE_in_synpred1_TBM480); if (state.failed) return ;
	    }
	}
	// $ANTLR end "synpred1_TBM"

	// $ANTLR start "synpred2_TBM"
	public void synpred2_TBM_fragment() {
	    {
	    	// Trial body for ruleEnd's trailing-comment choice: a single COMMENT token.
	    	Match(input,COMMENT,FOLLOW_COMMENT_in_synpred2_TBM495); if (state.failed) return ;

	    }
	}
	// $ANTLR end "synpred2_TBM"

	// $ANTLR start "synpred3_TBM"
	public void synpred3_TBM_fragment() {
	    {
	    	// Trial body for ruleEnd's line-break choice: a single NEWLINE token.
	    	Match(input,NEWLINE,FOLLOW_NEWLINE_in_synpred3_TBM514); if (state.failed) return ;

	    }
	}
	// $ANTLR end "synpred3_TBM"

	// $ANTLR start "synpred4_TBM"
	public void synpred4_TBM_fragment() {
	    {
	    	// Trial body for globalComments: at least one COMMENT (cnt25 counts them and an empty
	    	// run fails), an optional WHITESPACE, then NEWLINE or EOF. COMMENT COMMENT NEWLINE
	    	// succeeds; COMMENT SOURCE fails at the last step.
	    	int cnt25 = 0;
	    	while (true)
	    	{
	    	    if ( (input.LA(1) == COMMENT) )
	    	    {
	    	        Match(input,COMMENT,FOLLOW_COMMENT_in_synpred4_TBM881); if (state.failed) return ;
	    	    }
	    	    else
	    	    {
	    	        // The loop ends only once at least one COMMENT was matched; with none, the
	    	        // early exit flags failure while backtracking, or throws EarlyExitException
	    	        // otherwise.
	    	        if ( cnt25 >= 1 ) break;
	    	        if ( state.backtracking > 0 ) {state.failed = true; return ;}
	    	        EarlyExitException eee25 =
	    	            new EarlyExitException(25, input);
	    	        throw eee25;
	    	    }
	    	    cnt25++;
	    	}

	    	int alt26 = 2;
	    	if ( (input.LA(1) == WHITESPACE) )
	    	{
	    	    alt26 = 1;
	    	}
	    	switch (alt26) 
	    	{
	    	    case 1 :
	    	        {
	    	        	Match(input,WHITESPACE,FOLLOW_WHITESPACE_in_synpred4_TBM885); if (state.failed) return ;

	    	        }
	    	        break;
	    	
	    	}

	    	// Matching a set of two token types is done by hand: on success the token is consumed
	    	// and the error flags are reset as a normal Match would do.
	    	if ( input.LA(1) == EOF || input.LA(1) == NEWLINE ) 
	    	{
	    	    input.Consume();
	    	    state.errorRecovery = false;state.failed = false;
	    	}
	    	else 
	    	{
	    	    if ( state.backtracking > 0 ) {state.failed = true; return ;}
	    	    MismatchedSetException mse = new MismatchedSetException(null,input);
	    	    throw mse;
	    	}

	    }
	}
	// $ANTLR end "synpred4_TBM"

	// $ANTLR start "synpred5_TBM"
	public void synpred5_TBM_fragment() {
	    {
	    	// Trial body for readComments: a single COMMENT token.
	    	Match(input,COMMENT,FOLLOW_COMMENT_in_synpred5_TBM982); if (state.failed) return ;

	    }
	}
	// $ANTLR end "synpred5_TBM"

	// $ANTLR start "synpred6_TBM"
	public void synpred6_TBM_fragment() {
	    {
	    	// Trial body for readEmptyLines: an optional WHITESPACE followed by a NEWLINE, i.e.
	    	// one empty line.
	    	int alt27 = 2;
	    	int LA27_0 = input.LA(1);
	    	
	    	if ( (LA27_0 == WHITESPACE) )
	    	{
	    	    alt27 = 1;
	    	}
	    	switch (alt27) 
	    	{
	    	    case 1 :
	    	        {
	    	        	Match(input,WHITESPACE,FOLLOW_WHITESPACE_in_synpred6_TBM1054); if (state.failed) return ;

	    	        }
	    	        break;
	    	
	    	}
	    	
	    	Match(input,NEWLINE,FOLLOW_NEWLINE_in_synpred6_TBM1057); if (state.failed) return ;

	    }
	}
	// $ANTLR end "synpred6_TBM"

	public bool synpred4_TBM() 
	{
		// Every synpred wrapper runs the same way. Raising backtracking switches off all actions
		// and makes mismatches set state.failed instead of throwing. Mark saves the position and
		// Rewind returns to it, so the trial never consumes input. failed is reset afterwards so
		// the caller's parsing continues cleanly, and the only result is whether the fragment
		// matched.
		state.backtracking++;
	 	int start = input.Mark();
	    try 
	    {
	        synpred4_TBM_fragment(); // can never throw exception
	    }
	    catch (RecognitionException re)
	    {
	        // The fragments throw only when backtracking is 0, and it is at least 1 here, so this
	        // branch only writes to standard error.
	        Console.Error.WriteLine( "impossible: " + re );
	    }
	    bool success = !state.failed;
	    input.Rewind(start);
	    state.backtracking--;
	    state.failed = false;
	    return success;
	}
	/// <summary>
	/// Trial for ruleEnd's NEWLINE choice, run through the same mark, rewind and backtracking
	/// steps.
	/// </summary>
	public bool synpred3_TBM() 
	{
		state.backtracking++;
	 	int start = input.Mark();
	    try 
	    {
	        synpred3_TBM_fragment(); // can never throw exception
	    }
	    catch (RecognitionException re)
	    {
	        Console.Error.WriteLine( "impossible: " + re );
	    }
	    bool success = !state.failed;
	    input.Rewind(start);
	    state.backtracking--;
	    state.failed = false;
	    return success;
	}
	/// <summary>
	/// Trial for ruleEnd's trailing COMMENT choice.
	/// </summary>
	public bool synpred2_TBM() 
	{
		state.backtracking++;
	 	int start = input.Mark();
	    try 
	    {
	        synpred2_TBM_fragment(); // can never throw exception
	    }
	    catch (RecognitionException re)
	    {
	        Console.Error.WriteLine( "impossible: " + re );
	    }
	    bool success = !state.failed;
	    input.Rewind(start);
	    state.backtracking--;
	    state.failed = false;
	    return success;
	}
	/// <summary>
	/// Trial for ruleEnd's optional WHITESPACE.
	/// </summary>
	public bool synpred1_TBM() 
	{
		state.backtracking++;
	 	int start = input.Mark();
	    try 
	    {
	        synpred1_TBM_fragment(); // can never throw exception
	    }
	    catch (RecognitionException re)
	    {
	        Console.Error.WriteLine( "impossible: " + re );
	    }
	    bool success = !state.failed;
	    input.Rewind(start);
	    state.backtracking--;
	    state.failed = false;
	    return success;
	}
	/// <summary>
	/// Trial for readEmptyLines; true when the next tokens form one empty line.
	/// </summary>
	public bool synpred6_TBM() 
	{
		state.backtracking++;
	 	int start = input.Mark();
	    try 
	    {
	        synpred6_TBM_fragment(); // can never throw exception
	    }
	    catch (RecognitionException re)
	    {
	        Console.Error.WriteLine( "impossible: " + re );
	    }
	    bool success = !state.failed;
	    input.Rewind(start);
	    state.backtracking--;
	    state.failed = false;
	    return success;
	}
	/// <summary>
	/// Trial for readComments; true when the next token is a COMMENT.
	/// </summary>
	public bool synpred5_TBM() 
	{
		state.backtracking++;
	 	int start = input.Mark();
	    try 
	    {
	        synpred5_TBM_fragment(); // can never throw exception
	    }
	    catch (RecognitionException re)
	    {
	        Console.Error.WriteLine( "impossible: " + re );
	    }
	    bool success = !state.failed;
	    input.Rewind(start);
	    state.backtracking--;
	    state.failed = false;
	    return success;
	}

	#region DFA
	 /// <summary>
	 /// Creates one predictor per decision, passing this parser as the recognizer; only dfa9 also
	 /// receives a special-state handler.
	 /// </summary>
	 private void InitializeCyclicDFAs()
	 {
	    this.dfa4 = new DFA4(this);
	    this.dfa6 = new DFA6(this);
	    this.dfa7 = new DFA7(this);
	    this.dfa8 = new DFA8(this);
	    this.dfa9 = new DFA9(this, DFA9_SpecialStateTransition);
	    this.dfa16 = new DFA16(this);
	    this.dfa17 = new DFA17(this);
	    this.dfa18 = new DFA18(this);
	    this.dfa19 = new DFA19(this);
	    this.dfa21 = new DFA21(this);
	    this.dfa20 = new DFA20(this);
	    this.dfa22 = new DFA22(this);
	    this.dfa23 = new DFA23(this);
	    this.dfa24 = new DFA24(this);
	}


    /// <summary>
    /// Decision for the optional source line in parseSourceTarget.
    /// </summary>
    protected class DFA4 : DFA
    {
        /// <summary>
        /// Copies the shared static tables into the fields of the DFA base class; decisionNumber
        /// identifies the decision in error reports.
        /// </summary>
        public DFA4( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 4;
            this.eot = DFA4_eot;
            this.eof = DFA4_eof;
            this.min = DFA4_min;
            this.max = DFA4_max;
            this.accept = DFA4_accept;
            this.special = DFA4_special;
            this.transition = DFA4_transition;
        }

        /// <summary>
        /// Text naming this decision in its grammar, shown in no-viable-alternative messages.
        /// </summary>
        override public string Description
        {
            get { return "131:2: ( source )?"; }
        }

        /// <summary>
        /// Skips blank tokens with NextToken and returns 1 (read the source line) on SOURCE,
        /// otherwise 2 (skip it); nothing is consumed.
        /// </summary>
        public override int Predict(IIntStream input)
        {
            return NextToken(input) == SOURCE ? 1 : 2;
        }

     
    }
    /// <summary>
    /// Decision for the optional source line in mapping; Predict gives 1 on SOURCE after blanks,
    /// otherwise 2.
    /// </summary>
    protected class DFA6 : DFA
    {
        public DFA6( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 6;
            this.eot = DFA6_eot;
            this.eof = DFA6_eof;
            this.min = DFA6_min;
            this.max = DFA6_max;
            this.accept = DFA6_accept;
            this.special = DFA6_special;
            this.transition = DFA6_transition;
        }

        override public string Description
        {
            get { return "142:2: ( source )?"; }
        }

        public override int Predict(IIntStream input)
        {
            return NextToken(input) == SOURCE ? 1 : 2;
        }

     
    }
    /// <summary>
    /// Decision for the optional target line in mapping; Predict gives 1 on TARGET after blanks,
    /// otherwise 2.
    /// </summary>
    protected class DFA7 : DFA
    {
        public DFA7( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 7;
            this.eot = DFA7_eot;
            this.eof = DFA7_eof;
            this.min = DFA7_min;
            this.max = DFA7_max;
            this.accept = DFA7_accept;
            this.special = DFA7_special;
            this.transition = DFA7_transition;
        }

        override public string Description
        {
            get { return "144:2: ( target )?"; }
        }

        public override int Predict(IIntStream input)
        {
            return NextToken(input) == TARGET ? 1 : 2;
        }

     
    }
    /// <summary>
    /// Loop decision for mapping's blocks.
    /// </summary>
    protected class DFA8 : DFA
    {
        public DFA8( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 8;
            this.eot = DFA8_eot;
            this.eof = DFA8_eof;
            this.min = DFA8_min;
            this.max = DFA8_max;
            this.accept = DFA8_accept;
            this.special = DFA8_special;
            this.transition = DFA8_transition;
        }

        override public string Description
        {
            get { return "()* loopback of 146:2: ( domain | topic )*"; }
        }

        public override int Predict(IIntStream input)
        {
            // 1 for DOMAIN, 2 for TOPIC and 3 to leave the loop; NextToken is evaluated again for
            // the second test but reads the same position, so both tests see the same token.
            return NextToken(input) == DOMAIN ? 1 : NextToken(input) == TOPIC ? 2 : 3;
        }

     
    }
    /// <summary>
    /// Header decision. Unlike the other predictors it reads LT(1) itself without skipping blanks,
    /// and it is the only one built with a special-state handler.
    /// </summary>
    protected class DFA9 : DFA
    {
        public DFA9( BaseRecognizer recognizer, SpecialStateTransitionHandler specialStateTransition )
            : base(specialStateTransition)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 9;
            this.eot = DFA9_eot;
            this.eof = DFA9_eof;
            this.min = DFA9_min;
            this.max = DFA9_max;
            this.accept = DFA9_accept;
            this.special = DFA9_special;
            this.transition = DFA9_transition;
        }

        override public string Description
        {
            get { return "155:2: ({...}? => readComments[0] readEmptyLines | )"; }
        }

        public override int Predict(IIntStream input)
        {
            // The cast to ITokenStream is needed to read the token's text, so this predictor works
            // only on a token stream; it returns 1 for a comment starting with "HEADER/", else 2.
            return ((ITokenStream)input).LT(1).Type == COMMENT && ((ITokenStream)input).LT(1).Text.StartsWith("HEADER/") ? 1 : 2;
        }

     
    }

    /// <summary>
    /// Special-state handler for dfa9: states 0 to 7 all evaluate the same header predicate and
    /// return state 9 when LT(1) is a COMMENT starting with "HEADER/" and state 10 otherwise. Any
    /// other state falls through to the error part below.
    /// </summary>
    protected internal int DFA9_SpecialStateTransition(DFA dfa, int s, IIntStream _input) //throws NoViableAltException
    {
    	ITokenStream input = (ITokenStream)_input;
    	int _s = s;
        switch ( s )
        {
               	case 0 : 
                   	int LA9_0 = input.LA(1);
                   	 
                   	// The current index is saved first so the position can be restored once the
                   	// predicate has been evaluated.
                   	int index9_0 = input.Index;
                   	// Rewind without an argument goes back to the most recent mark, so the
                   	// predicate sees the token where prediction started rather than where the DFA
                   	// walk stopped.
                   	input.Rewind();
                   	s = -1;
                   	if ( (( input.LT(1).Type == COMMENT && input.LT(1).Text.StartsWith("HEADER/") ))) { s = 9; }
                   	else if ( (true) ) { s = 10; }
                   	 
                   	// Seek returns to the saved index, so evaluating the predicate leaves the
                   	// stream position unchanged.
                   	input.Seek(index9_0);
                   	if ( s >= 0 ) return s;
                   	break;
               	case 1 : 
                   	int LA9_1 = input.LA(1);
                   	 
                   	int index9_1 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (( input.LT(1).Type == COMMENT && input.LT(1).Text.StartsWith("HEADER/") ))) { s = 9; }
                   	else if ( (true) ) { s = 10; }
                   	 
                   	input.Seek(index9_1);
                   	if ( s >= 0 ) return s;
                   	break;
               	case 2 : 
                   	int LA9_2 = input.LA(1);
                   	 
                   	int index9_2 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (( input.LT(1).Type == COMMENT && input.LT(1).Text.StartsWith("HEADER/") ))) { s = 9; }
                   	else if ( (true) ) { s = 10; }
                   	 
                   	input.Seek(index9_2);
                   	if ( s >= 0 ) return s;
                   	break;
               	case 3 : 
                   	int LA9_3 = input.LA(1);
                   	 
                   	int index9_3 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (( input.LT(1).Type == COMMENT && input.LT(1).Text.StartsWith("HEADER/") ))) { s = 9; }
                   	else if ( (true) ) { s = 10; }
                   	 
                   	input.Seek(index9_3);
                   	if ( s >= 0 ) return s;
                   	break;
               	case 4 : 
                   	int LA9_4 = input.LA(1);
                   	 
                   	int index9_4 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (( input.LT(1).Type == COMMENT && input.LT(1).Text.StartsWith("HEADER/") ))) { s = 9; }
                   	else if ( (true) ) { s = 10; }
                   	 
                   	input.Seek(index9_4);
                   	if ( s >= 0 ) return s;
                   	break;
               	case 5 : 
                   	int LA9_5 = input.LA(1);
                   	 
                   	int index9_5 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (( input.LT(1).Type == COMMENT && input.LT(1).Text.StartsWith("HEADER/") ))) { s = 9; }
                   	else if ( (true) ) { s = 10; }
                   	 
                   	input.Seek(index9_5);
                   	if ( s >= 0 ) return s;
                   	break;
               	case 6 : 
                   	int LA9_6 = input.LA(1);
                   	 
                   	int index9_6 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (( input.LT(1).Type == COMMENT && input.LT(1).Text.StartsWith("HEADER/") ))) { s = 9; }
                   	else if ( (true) ) { s = 10; }
                   	 
                   	input.Seek(index9_6);
                   	if ( s >= 0 ) return s;
                   	break;
               	case 7 : 
                   	int LA9_7 = input.LA(1);
                   	 
                   	int index9_7 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (( input.LT(1).Type == COMMENT && input.LT(1).Text.StartsWith("HEADER/") ))) { s = 9; }
                   	else if ( (true) ) { s = 10; }
                   	 
                   	input.Seek(index9_7);
                   	if ( s >= 0 ) return s;
                   	break;
        }
        // During backtracking an unknown state only flags failure and returns -1; otherwise the
        // exception is passed to dfa.Error and then thrown.
        if (state.backtracking > 0) {state.failed = true; return -1;}
        NoViableAltException nvae =
            new NoViableAltException(dfa.Description, 9, _s, input);
        dfa.Error(nvae);
        throw nvae;
    }    
    /// <summary>
    /// Decision for the optional ARROW part in domain; Predict gives 1 on ARROW after blanks,
    /// otherwise 2.
    /// </summary>
    protected class DFA16 : DFA
    {
        public DFA16( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 16;
            this.eot = DFA16_eot;
            this.eof = DFA16_eof;
            this.min = DFA16_min;
            this.max = DFA16_max;
            this.accept = DFA16_accept;
            this.special = DFA16_special;
            this.transition = DFA16_transition;
        }

        override public string Description
        {
            get { return "205:2: ( ws[2] ARROW ws[3] t= NAME )?"; }
        }

        public override int Predict(IIntStream input)
        {
            return NextToken(input) == ARROW ? 1 : 2;
        }

     
    }
    /// <summary>
    /// Decision for the optional ARROW part in topic; Predict gives 1 on ARROW after blanks,
    /// otherwise 2.
    /// </summary>
    protected class DFA17 : DFA
    {
        public DFA17( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 17;
            this.eot = DFA17_eot;
            this.eof = DFA17_eof;
            this.min = DFA17_min;
            this.max = DFA17_max;
            this.accept = DFA17_accept;
            this.special = DFA17_special;
            this.transition = DFA17_transition;
        }

        override public string Description
        {
            get { return "214:2: ( ws[2] ARROW ws[3] t= NAME )?"; }
        }

        public override int Predict(IIntStream input)
        {
            return NextToken(input) == ARROW ? 1 : 2;
        }

     
    }
    /// <summary>
    /// Loop decision for a topic's children: 1 for DOMAIN, 2 for TABLE, 3 to leave the loop.
    /// </summary>
    protected class DFA18 : DFA
    {
        public DFA18( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 18;
            this.eot = DFA18_eot;
            this.eof = DFA18_eof;
            this.min = DFA18_min;
            this.max = DFA18_max;
            this.accept = DFA18_accept;
            this.special = DFA18_special;
            this.transition = DFA18_transition;
        }

        override public string Description
        {
            get { return "()* loopback of 217:2: ( domain | table )*"; }
        }

        public override int Predict(IIntStream input)
        {
            return NextToken(input) == DOMAIN ? 1 : NextToken(input) == TABLE ? 2 : 3;
        }

     
    }
    /// <summary>
    /// Decision for the optional ARROW part in table; Predict gives 1 on ARROW after blanks,
    /// otherwise 2.
    /// </summary>
    protected class DFA19 : DFA
    {
        public DFA19( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 19;
            this.eot = DFA19_eot;
            this.eof = DFA19_eof;
            this.min = DFA19_min;
            this.max = DFA19_max;
            this.accept = DFA19_accept;
            this.special = DFA19_special;
            this.transition = DFA19_transition;
        }

        override public string Description
        {
            get { return "227:2: ( ws[2] ARROW ws[3] t= NAME )?"; }
        }

        public override int Predict(IIntStream input)
        {
            return NextToken(input) == ARROW ? 1 : 2;
        }

     
    }
    /// <summary>
    /// Decision for the optional PARENT part in table; Predict gives 1 on PARENT after blanks,
    /// otherwise 2.
    /// </summary>
    protected class DFA21 : DFA
    {
        public DFA21( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 21;
            this.eot = DFA21_eot;
            this.eof = DFA21_eof;
            this.min = DFA21_min;
            this.max = DFA21_max;
            this.accept = DFA21_accept;
            this.special = DFA21_special;
            this.transition = DFA21_transition;
        }

        override public string Description
        {
            get { return "229:2: ( ws[4] PARENT ws[5] p= NAME ( ws[6] LABELING ws[7] l= NAME )? )?"; }
        }

        public override int Predict(IIntStream input)
        {
            return NextToken(input) == PARENT ? 1 : 2;
        }

     
    }
    /// <summary>
    /// Decision for the optional LABELING part after a parent name; Predict gives 1 on LABELING
    /// after blanks, otherwise 2.
    /// </summary>
    protected class DFA20 : DFA
    {
        public DFA20( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 20;
            this.eot = DFA20_eot;
            this.eof = DFA20_eof;
            this.min = DFA20_min;
            this.max = DFA20_max;
            this.accept = DFA20_accept;
            this.special = DFA20_special;
            this.transition = DFA20_transition;
        }

        override public string Description
        {
            get { return "230:4: ( ws[6] LABELING ws[7] l= NAME )?"; }
        }

        public override int Predict(IIntStream input)
        {
            return NextToken(input) == LABELING ? 1 : 2;
        }

     
    }
    /// <summary>
    /// Loop decision for a table's children: 1 for ATTRIBUTE, 2 for DOMAIN, 3 for VALUE, 4 to leave
    /// the loop.
    /// </summary>
    protected class DFA22 : DFA
    {
        public DFA22( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 22;
            this.eot = DFA22_eot;
            this.eof = DFA22_eof;
            this.min = DFA22_min;
            this.max = DFA22_max;
            this.accept = DFA22_accept;
            this.special = DFA22_special;
            this.transition = DFA22_transition;
        }

        override public string Description
        {
            get { return "()* loopback of 234:2: ( attribute | domain | value )*"; }
        }

        public override int Predict(IIntStream input)
        {
            return NextToken(input) == ATTRIBUTE ? 1 : NextToken(input) == DOMAIN ? 2 : NextToken(input) == VALUE ? 3 : 4;
        }

     
    }
    /// <summary>
    /// Decision for the optional ARROW part in attribute; Predict gives 1 on ARROW after blanks,
    /// otherwise 2.
    /// </summary>
    protected class DFA23 : DFA
    {
        public DFA23( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 23;
            this.eot = DFA23_eot;
            this.eof = DFA23_eof;
            this.min = DFA23_min;
            this.max = DFA23_max;
            this.accept = DFA23_accept;
            this.special = DFA23_special;
            this.transition = DFA23_transition;
        }

        override public string Description
        {
            get { return "245:2: ( ws[2] ARROW ws[3] t= NAME )?"; }
        }

        public override int Predict(IIntStream input)
        {
            return NextToken(input) == ARROW ? 1 : 2;
        }

     
    }
    /// <summary>
    /// Decision for the optional DEFAULT part in attribute; Predict gives 1 on DEFAULT after
    /// blanks, otherwise 2.
    /// </summary>
    protected class DFA24 : DFA
    {
        public DFA24( BaseRecognizer recognizer ) 
        {
            this.recognizer = recognizer;
            this.decisionNumber = 24;
            this.eot = DFA24_eot;
            this.eof = DFA24_eof;
            this.min = DFA24_min;
            this.max = DFA24_max;
            this.accept = DFA24_accept;
            this.special = DFA24_special;
            this.transition = DFA24_transition;
        }

        override public string Description
        {
            get { return "248:2: ( ws[4] DEFAULT ws[5] v= NAME )?"; }
        }

        public override int Predict(IIntStream input)
        {
            return NextToken(input) == DEFAULT ? 1 : 2;
        }

     
    }


	#endregion DFA


	#region Follow sets
	/// <summary>
	/// Names indexed by token type; entries 0 to 3 are placeholders the runtime reserves, so the
	/// first real name, WHITESPACE, sits at index 4 to match its constant. Adding a token type
	/// means inserting its name at the index equal to its value.
	/// </summary>
	public static readonly string[] tokenNames = new string[] 
	{
        "<invalid>", 
		"<EOR>", 
		"<DOWN>", 
		"<UP>", 
		"WHITESPACE", 
		"NEWLINE", 
		"COMMENT", 
		"ATTRIBUTE", 
		"ARROW", 
		"DEFAULT", 
		"DOMAIN", 
		"END", 
		"LABELING", 
		"PARENT", 
		"SOURCE", 
		"TARGET", 
		"TABLE", 
		"TOPIC", 
		"UNKNOWN", 
		"VALUE", 
		"NAME"
    };

	/// <summary>
	/// C# runs static field initializers in textual order, so each transition-string array must
	/// stay above the field that converts it; otherwise Array.ConvertAll would be given null and
	/// throw while the class is being initialized.
	/// </summary>
	private static readonly string[] DFA4_transitionS =
		{
			"",
			"",
			"",
			"",
			"",
			""
	    };

	/// <summary>
	/// Unpacked once per class load and shared by every parser instance; the DFA constructors only
	/// copy these references.
	/// </summary>
	private static readonly short[] DFA4_eot = DFA.UnpackEncodedString(DFA4_eotS);
	private static readonly short[] DFA4_eof = DFA.UnpackEncodedString(DFA4_eofS);
	private static readonly char[] DFA4_min = DFA.UnpackEncodedStringToUnsignedChars(DFA4_minS);
	private static readonly char[] DFA4_max = DFA.UnpackEncodedStringToUnsignedChars(DFA4_maxS);
	private static readonly short[] DFA4_accept = DFA.UnpackEncodedString(DFA4_acceptS);
	private static readonly short[] DFA4_special = DFA.UnpackEncodedString(DFA4_specialS);
	private static readonly short[][] DFA4_transition = Array.ConvertAll(DFA4_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA6_transitionS =
		{
			"",
			"",
			"",
			"",
			"",
			""
	    };

	private static readonly short[] DFA6_eot = DFA.UnpackEncodedString(DFA6_eotS);
	private static readonly short[] DFA6_eof = DFA.UnpackEncodedString(DFA6_eofS);
	private static readonly char[] DFA6_min = DFA.UnpackEncodedStringToUnsignedChars(DFA6_minS);
	private static readonly char[] DFA6_max = DFA.UnpackEncodedStringToUnsignedChars(DFA6_maxS);
	private static readonly short[] DFA6_accept = DFA.UnpackEncodedString(DFA6_acceptS);
	private static readonly short[] DFA6_special = DFA.UnpackEncodedString(DFA6_specialS);
	private static readonly short[][] DFA6_transition = Array.ConvertAll(DFA6_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA7_transitionS =
		{
			"",
			"",
			"",
			"",
			"",
			""
	    };

	private static readonly short[] DFA7_eot = DFA.UnpackEncodedString(DFA7_eotS);
	private static readonly short[] DFA7_eof = DFA.UnpackEncodedString(DFA7_eofS);
	private static readonly char[] DFA7_min = DFA.UnpackEncodedStringToUnsignedChars(DFA7_minS);
	private static readonly char[] DFA7_max = DFA.UnpackEncodedStringToUnsignedChars(DFA7_maxS);
	private static readonly short[] DFA7_accept = DFA.UnpackEncodedString(DFA7_acceptS);
	private static readonly short[] DFA7_special = DFA.UnpackEncodedString(DFA7_specialS);
	private static readonly short[][] DFA7_transition = Array.ConvertAll(DFA7_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA8_transitionS =
		{
			"",
			"",
			"",
			"",
			"",
			"",
			""
	    };

	private static readonly short[] DFA8_eot = DFA.UnpackEncodedString(DFA8_eotS);
	private static readonly short[] DFA8_eof = DFA.UnpackEncodedString(DFA8_eofS);
	private static readonly char[] DFA8_min = DFA.UnpackEncodedStringToUnsignedChars(DFA8_minS);
	private static readonly char[] DFA8_max = DFA.UnpackEncodedStringToUnsignedChars(DFA8_maxS);
	private static readonly short[] DFA8_accept = DFA.UnpackEncodedString(DFA8_acceptS);
	private static readonly short[] DFA8_special = DFA.UnpackEncodedString(DFA8_specialS);
	private static readonly short[][] DFA8_transition = Array.ConvertAll(DFA8_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA9_transitionS =
		{
			"",
			"\x0001\xFFFF",
			"\x0001\xFFFF",
			"\x0001\xFFFF",
			"\x0001\xFFFF",
			"\x0001\xFFFF",
			"\x0001\xFFFF",
			"\x0001\xFFFF",
			"\x0001\xFFFF",
			"",
			""
	    };

	private static readonly short[] DFA9_eot = DFA.UnpackEncodedString(DFA9_eotS);
	private static readonly short[] DFA9_eof = DFA.UnpackEncodedString(DFA9_eofS);
	private static readonly char[] DFA9_min = DFA.UnpackEncodedStringToUnsignedChars(DFA9_minS);
	private static readonly char[] DFA9_max = DFA.UnpackEncodedStringToUnsignedChars(DFA9_maxS);
	private static readonly short[] DFA9_accept = DFA.UnpackEncodedString(DFA9_acceptS);
	private static readonly short[] DFA9_special = DFA.UnpackEncodedString(DFA9_specialS);
	private static readonly short[][] DFA9_transition = Array.ConvertAll(DFA9_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA16_transitionS =
		{
			"",
			"",
			"",
			"",
			"",
			""
	    };

	private static readonly short[] DFA16_eot = DFA.UnpackEncodedString(DFA16_eotS);
	private static readonly short[] DFA16_eof = DFA.UnpackEncodedString(DFA16_eofS);
	private static readonly char[] DFA16_min = DFA.UnpackEncodedStringToUnsignedChars(DFA16_minS);
	private static readonly char[] DFA16_max = DFA.UnpackEncodedStringToUnsignedChars(DFA16_maxS);
	private static readonly short[] DFA16_accept = DFA.UnpackEncodedString(DFA16_acceptS);
	private static readonly short[] DFA16_special = DFA.UnpackEncodedString(DFA16_specialS);
	private static readonly short[][] DFA16_transition = Array.ConvertAll(DFA16_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA17_transitionS =
		{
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

	private static readonly short[] DFA17_eot = DFA.UnpackEncodedString(DFA17_eotS);
	private static readonly short[] DFA17_eof = DFA.UnpackEncodedString(DFA17_eofS);
	private static readonly char[] DFA17_min = DFA.UnpackEncodedStringToUnsignedChars(DFA17_minS);
	private static readonly char[] DFA17_max = DFA.UnpackEncodedStringToUnsignedChars(DFA17_maxS);
	private static readonly short[] DFA17_accept = DFA.UnpackEncodedString(DFA17_acceptS);
	private static readonly short[] DFA17_special = DFA.UnpackEncodedString(DFA17_specialS);
	private static readonly short[][] DFA17_transition = Array.ConvertAll(DFA17_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA18_transitionS =
		{
			"",
			"",
			"",
			"",
			"",
			"",
			""
	    };

	private static readonly short[] DFA18_eot = DFA.UnpackEncodedString(DFA18_eotS);
	private static readonly short[] DFA18_eof = DFA.UnpackEncodedString(DFA18_eofS);
	private static readonly char[] DFA18_min = DFA.UnpackEncodedStringToUnsignedChars(DFA18_minS);
	private static readonly char[] DFA18_max = DFA.UnpackEncodedStringToUnsignedChars(DFA18_maxS);
	private static readonly short[] DFA18_accept = DFA.UnpackEncodedString(DFA18_acceptS);
	private static readonly short[] DFA18_special = DFA.UnpackEncodedString(DFA18_specialS);
	private static readonly short[][] DFA18_transition = Array.ConvertAll(DFA18_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA19_transitionS =
		{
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

	private static readonly short[] DFA19_eot = DFA.UnpackEncodedString(DFA19_eotS);
	private static readonly short[] DFA19_eof = DFA.UnpackEncodedString(DFA19_eofS);
	private static readonly char[] DFA19_min = DFA.UnpackEncodedStringToUnsignedChars(DFA19_minS);
	private static readonly char[] DFA19_max = DFA.UnpackEncodedStringToUnsignedChars(DFA19_maxS);
	private static readonly short[] DFA19_accept = DFA.UnpackEncodedString(DFA19_acceptS);
	private static readonly short[] DFA19_special = DFA.UnpackEncodedString(DFA19_specialS);
	private static readonly short[][] DFA19_transition = Array.ConvertAll(DFA19_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA21_transitionS =
		{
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

	private static readonly short[] DFA21_eot = DFA.UnpackEncodedString(DFA21_eotS);
	private static readonly short[] DFA21_eof = DFA.UnpackEncodedString(DFA21_eofS);
	private static readonly char[] DFA21_min = DFA.UnpackEncodedStringToUnsignedChars(DFA21_minS);
	private static readonly char[] DFA21_max = DFA.UnpackEncodedStringToUnsignedChars(DFA21_maxS);
	private static readonly short[] DFA21_accept = DFA.UnpackEncodedString(DFA21_acceptS);
	private static readonly short[] DFA21_special = DFA.UnpackEncodedString(DFA21_specialS);
	private static readonly short[][] DFA21_transition = Array.ConvertAll(DFA21_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA20_transitionS =
		{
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

	private static readonly short[] DFA20_eot = DFA.UnpackEncodedString(DFA20_eotS);
	private static readonly short[] DFA20_eof = DFA.UnpackEncodedString(DFA20_eofS);
	private static readonly char[] DFA20_min = DFA.UnpackEncodedStringToUnsignedChars(DFA20_minS);
	private static readonly char[] DFA20_max = DFA.UnpackEncodedStringToUnsignedChars(DFA20_maxS);
	private static readonly short[] DFA20_accept = DFA.UnpackEncodedString(DFA20_acceptS);
	private static readonly short[] DFA20_special = DFA.UnpackEncodedString(DFA20_specialS);
	private static readonly short[][] DFA20_transition = Array.ConvertAll(DFA20_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA22_transitionS =
		{
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			""
	    };

	private static readonly short[] DFA22_eot = DFA.UnpackEncodedString(DFA22_eotS);
	private static readonly short[] DFA22_eof = DFA.UnpackEncodedString(DFA22_eofS);
	private static readonly char[] DFA22_min = DFA.UnpackEncodedStringToUnsignedChars(DFA22_minS);
	private static readonly char[] DFA22_max = DFA.UnpackEncodedStringToUnsignedChars(DFA22_maxS);
	private static readonly short[] DFA22_accept = DFA.UnpackEncodedString(DFA22_acceptS);
	private static readonly short[] DFA22_special = DFA.UnpackEncodedString(DFA22_specialS);
	private static readonly short[][] DFA22_transition = Array.ConvertAll(DFA22_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA23_transitionS =
		{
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

	private static readonly short[] DFA23_eot = DFA.UnpackEncodedString(DFA23_eotS);
	private static readonly short[] DFA23_eof = DFA.UnpackEncodedString(DFA23_eofS);
	private static readonly char[] DFA23_min = DFA.UnpackEncodedStringToUnsignedChars(DFA23_minS);
	private static readonly char[] DFA23_max = DFA.UnpackEncodedStringToUnsignedChars(DFA23_maxS);
	private static readonly short[] DFA23_accept = DFA.UnpackEncodedString(DFA23_acceptS);
	private static readonly short[] DFA23_special = DFA.UnpackEncodedString(DFA23_specialS);
	private static readonly short[][] DFA23_transition = Array.ConvertAll(DFA23_transitionS, DFA.UnpackEncodedString);

	private static readonly string[] DFA24_transitionS =
		{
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

	private static readonly short[] DFA24_eot = DFA.UnpackEncodedString(DFA24_eotS);
	private static readonly short[] DFA24_eof = DFA.UnpackEncodedString(DFA24_eofS);
	private static readonly char[] DFA24_min = DFA.UnpackEncodedStringToUnsignedChars(DFA24_minS);
	private static readonly char[] DFA24_max = DFA.UnpackEncodedStringToUnsignedChars(DFA24_maxS);
	private static readonly short[] DFA24_accept = DFA.UnpackEncodedString(DFA24_acceptS);
	private static readonly short[] DFA24_special = DFA.UnpackEncodedString(DFA24_specialS);
	private static readonly short[][] DFA24_transition = Array.ConvertAll(DFA24_transitionS, DFA.UnpackEncodedString);


	/// <summary>
	/// Token sets passed to PushFollow and Match. The runtime uses them to report and recover from
	/// errors, and each name gives the element and the rule it follows.
	/// </summary>
	public static readonly BitSet FOLLOW_COMMENT_in_ws387 = new BitSet(new ulong[]{0x0000000000000072UL});
	public static readonly BitSet	FOLLOW_WHITESPACE_in_ws401 = new BitSet(new ulong[]{0x0000000000000072UL});
	public static readonly BitSet	FOLLOW_NEWLINE_in_ws405 = new BitSet(new ulong[]{0x0000000000000072UL});
	public static readonly BitSet	FOLLOW_WHITESPACE_in_ruleEnd485 = new BitSet(new ulong[]{0x0000000000000062UL});
	public static readonly BitSet	FOLLOW_COMMENT_in_ruleEnd500 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_NEWLINE_in_ruleEnd519 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_header_in_parseSourceTarget552 = new BitSet(new ulong[]{0x000000000000C070UL});
	public static readonly BitSet	FOLLOW_globalComments_in_parseSourceTarget565 = new BitSet(new ulong[]{0x000000000000C072UL});
	public static readonly BitSet	FOLLOW_source_in_parseSourceTarget579 = new BitSet(new ulong[]{0x0000000000008072UL});
	public static readonly BitSet	FOLLOW_target_in_parseSourceTarget607 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_header_in_mapping647 = new BitSet(new ulong[]{0x000000000002C470UL});
	public static readonly BitSet	FOLLOW_globalComments_in_mapping660 = new BitSet(new ulong[]{0x000000000002C470UL});
	public static readonly BitSet	FOLLOW_source_in_mapping674 = new BitSet(new ulong[]{0x0000000000028470UL});
	public static readonly BitSet	FOLLOW_target_in_mapping692 = new BitSet(new ulong[]{0x0000000000020470UL});
	public static readonly BitSet	FOLLOW_domain_in_mapping710 = new BitSet(new ulong[]{0x0000000000020470UL});
	public static readonly BitSet	FOLLOW_topic_in_mapping724 = new BitSet(new ulong[]{0x0000000000020470UL});
	public static readonly BitSet	FOLLOW_ws_in_mapping741 = new BitSet(new ulong[]{0x0000000000000000UL});
	public static readonly BitSet	FOLLOW_EOF_in_mapping744 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_readEmptyLines_in_header797 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_readComments_in_header809 = new BitSet(new ulong[]{0x0000000000000030UL});
	public static readonly BitSet	FOLLOW_readEmptyLines_in_header812 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_COMMENT_in_globalComments901 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_readComments_in_globalComments914 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_readEmptyLines_in_globalComments917 = new BitSet(new ulong[]{0x0000000000000040UL});
	public static readonly BitSet	FOLLOW_globalComments_in_globalComments919 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_COMMENT_in_readComments987 = new BitSet(new ulong[]{0x0000000000000040UL});
	public static readonly BitSet	FOLLOW_readComments_in_readComments999 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_WHITESPACE_in_readEmptyLines1063 = new BitSet(new ulong[]{0x0000000000000020UL});
	public static readonly BitSet	FOLLOW_NEWLINE_in_readEmptyLines1066 = new BitSet(new ulong[]{0x0000000000000030UL});
	public static readonly BitSet	FOLLOW_readEmptyLines_in_readEmptyLines1069 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_ws_in_source1096 = new BitSet(new ulong[]{0x0000000000004000UL});
	public static readonly BitSet	FOLLOW_SOURCE_in_source1099 = new BitSet(new ulong[]{0x0000000000140070UL});
	public static readonly BitSet	FOLLOW_ws_in_source1101 = new BitSet(new ulong[]{0x0000000000140000UL});
	public static readonly BitSet	FOLLOW_UNKNOWN_in_source1107 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_NAME_in_source1114 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_ruleEnd_in_source1129 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_ws_in_target1153 = new BitSet(new ulong[]{0x0000000000008000UL});
	public static readonly BitSet	FOLLOW_TARGET_in_target1156 = new BitSet(new ulong[]{0x0000000000140070UL});
	public static readonly BitSet	FOLLOW_ws_in_target1158 = new BitSet(new ulong[]{0x0000000000140000UL});
	public static readonly BitSet	FOLLOW_UNKNOWN_in_target1164 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_NAME_in_target1171 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_ruleEnd_in_target1186 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_ws_in_domain1212 = new BitSet(new ulong[]{0x0000000000000400UL});
	public static readonly BitSet	FOLLOW_DOMAIN_in_domain1215 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_domain1217 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_domain1222 = new BitSet(new ulong[]{0x0000000000000970UL});
	public static readonly BitSet	FOLLOW_ws_in_domain1227 = new BitSet(new ulong[]{0x0000000000000100UL});
	public static readonly BitSet	FOLLOW_ARROW_in_domain1230 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_domain1232 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_domain1237 = new BitSet(new ulong[]{0x0000000000000870UL});
	public static readonly BitSet	FOLLOW_ws_in_domain1261 = new BitSet(new ulong[]{0x0000000000000800UL});
	public static readonly BitSet	FOLLOW_END_in_domain1264 = new BitSet(new ulong[]{0x0000000000000470UL});
	public static readonly BitSet	FOLLOW_ws_in_domain1266 = new BitSet(new ulong[]{0x0000000000000400UL});
	public static readonly BitSet	FOLLOW_DOMAIN_in_domain1269 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_ruleEnd_in_domain1271 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_ws_in_topic1298 = new BitSet(new ulong[]{0x0000000000020000UL});
	public static readonly BitSet	FOLLOW_TOPIC_in_topic1301 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_topic1303 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_topic1308 = new BitSet(new ulong[]{0x0000000000010D70UL});
	public static readonly BitSet	FOLLOW_ws_in_topic1313 = new BitSet(new ulong[]{0x0000000000000100UL});
	public static readonly BitSet	FOLLOW_ARROW_in_topic1316 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_topic1318 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_topic1323 = new BitSet(new ulong[]{0x0000000000010C70UL});
	public static readonly BitSet	FOLLOW_ruleEnd_in_topic1347 = new BitSet(new ulong[]{0x0000000000010C70UL});
	public static readonly BitSet	FOLLOW_domain_in_topic1353 = new BitSet(new ulong[]{0x0000000000010C70UL});
	public static readonly BitSet	FOLLOW_table_in_topic1367 = new BitSet(new ulong[]{0x0000000000010C70UL});
	public static readonly BitSet	FOLLOW_ws_in_topic1385 = new BitSet(new ulong[]{0x0000000000000800UL});
	public static readonly BitSet	FOLLOW_END_in_topic1388 = new BitSet(new ulong[]{0x0000000000020070UL});
	public static readonly BitSet	FOLLOW_ws_in_topic1390 = new BitSet(new ulong[]{0x0000000000020000UL});
	public static readonly BitSet	FOLLOW_TOPIC_in_topic1393 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_ruleEnd_in_topic1395 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_ws_in_table1420 = new BitSet(new ulong[]{0x0000000000010000UL});
	public static readonly BitSet	FOLLOW_TABLE_in_table1423 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_table1425 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_table1430 = new BitSet(new ulong[]{0x0000000000082DF0UL});
	public static readonly BitSet	FOLLOW_ws_in_table1435 = new BitSet(new ulong[]{0x0000000000000100UL});
	public static readonly BitSet	FOLLOW_ARROW_in_table1438 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_table1440 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_table1445 = new BitSet(new ulong[]{0x0000000000082CF0UL});
	public static readonly BitSet	FOLLOW_ws_in_table1471 = new BitSet(new ulong[]{0x0000000000002000UL});
	public static readonly BitSet	FOLLOW_PARENT_in_table1474 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_table1476 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_table1481 = new BitSet(new ulong[]{0x0000000000081CF0UL});
	public static readonly BitSet	FOLLOW_ws_in_table1495 = new BitSet(new ulong[]{0x0000000000001000UL});
	public static readonly BitSet	FOLLOW_LABELING_in_table1498 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_table1500 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_table1505 = new BitSet(new ulong[]{0x0000000000080CF0UL});
	public static readonly BitSet	FOLLOW_ruleEnd_in_table1529 = new BitSet(new ulong[]{0x0000000000080CF0UL});
	public static readonly BitSet	FOLLOW_attribute_in_table1535 = new BitSet(new ulong[]{0x0000000000080CF0UL});
	public static readonly BitSet	FOLLOW_domain_in_table1549 = new BitSet(new ulong[]{0x0000000000080CF0UL});
	public static readonly BitSet	FOLLOW_value_in_table1563 = new BitSet(new ulong[]{0x0000000000080CF0UL});
	public static readonly BitSet	FOLLOW_ws_in_table1581 = new BitSet(new ulong[]{0x0000000000000800UL});
	public static readonly BitSet	FOLLOW_END_in_table1584 = new BitSet(new ulong[]{0x0000000000010070UL});
	public static readonly BitSet	FOLLOW_ws_in_table1586 = new BitSet(new ulong[]{0x0000000000010000UL});
	public static readonly BitSet	FOLLOW_TABLE_in_table1589 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_ruleEnd_in_table1591 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_ws_in_attribute1615 = new BitSet(new ulong[]{0x0000000000000080UL});
	public static readonly BitSet	FOLLOW_ATTRIBUTE_in_attribute1618 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_attribute1620 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_attribute1625 = new BitSet(new ulong[]{0x0000000000000370UL});
	public static readonly BitSet	FOLLOW_ws_in_attribute1634 = new BitSet(new ulong[]{0x0000000000000100UL});
	public static readonly BitSet	FOLLOW_ARROW_in_attribute1637 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_attribute1639 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_attribute1644 = new BitSet(new ulong[]{0x0000000000000270UL});
	public static readonly BitSet	FOLLOW_ws_in_attribute1673 = new BitSet(new ulong[]{0x0000000000000200UL});
	public static readonly BitSet	FOLLOW_DEFAULT_in_attribute1676 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_attribute1678 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_attribute1683 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_ruleEnd_in_attribute1697 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_ws_in_value1713 = new BitSet(new ulong[]{0x0000000000080000UL});
	public static readonly BitSet	FOLLOW_VALUE_in_value1716 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_value1718 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_value1724 = new BitSet(new ulong[]{0x0000000000000170UL});
	public static readonly BitSet	FOLLOW_ws_in_value1726 = new BitSet(new ulong[]{0x0000000000000100UL});
	public static readonly BitSet	FOLLOW_ARROW_in_value1729 = new BitSet(new ulong[]{0x0000000000100070UL});
	public static readonly BitSet	FOLLOW_ws_in_value1731 = new BitSet(new ulong[]{0x0000000000100000UL});
	public static readonly BitSet	FOLLOW_NAME_in_value1736 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_ruleEnd_in_value1746 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_WHITESPACE_in_synpred1_TBM480 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_COMMENT_in_synpred2_TBM495 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_NEWLINE_in_synpred3_TBM514 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_COMMENT_in_synpred4_TBM881 = new BitSet(new ulong[]{0x0000000000000070UL});
	public static readonly BitSet	FOLLOW_WHITESPACE_in_synpred4_TBM885 = new BitSet(new ulong[]{0x0000000000000020UL});
	public static readonly BitSet	FOLLOW_set_in_synpred4_TBM888 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_COMMENT_in_synpred5_TBM982 = new BitSet(new ulong[]{0x0000000000000002UL});
	public static readonly BitSet	FOLLOW_WHITESPACE_in_synpred6_TBM1054 = new BitSet(new ulong[]{0x0000000000000020UL});
	public static readonly BitSet	FOLLOW_NEWLINE_in_synpred6_TBM1057 = new BitSet(new ulong[]{0x0000000000000002UL});

	#endregion Follow sets

	/// <summary>
	/// Replaces the runtime's console error output with an exception, so the first reported syntax
	/// error ends the parse. The message text comes from the resource strings and depends on what
	/// the failing token was.
	/// </summary>
	public override void DisplayRecognitionError(string[] tokenNames, RecognitionException ex)
        {
            string message;

            // No token attached means the error cannot be tied to input, so the generic message is
            // used.
            if (ex.Token == null)
            {
                message = Properties.Resources.UnknownParsingError;
            }
            else if (ex.Token.Type == EOF)
            {
                // Running out of input gets its own message instead of naming the EOF token.
                message = Properties.Resources.UnexpectedEndOfFile;
            }
            else
            {
                // GetTokenErrorDisplay gives the runtime's printable form of the offending token,
                // which is inserted into the resource format string.
                message = string.Format(Properties.Resources.UnexpectedTokenErrorMsg, this.GetTokenErrorDisplay(ex.Token));
            }

            // CharPositionInLine counts from 0, so 1 is added: an error at the first character of
            // a line is reported as column 1. Line is passed through unchanged.
            throw new ParserFailedException(message, ex)
            {
                Line = ex.Line, 
                Column = ex.CharPositionInLine + 1
            };
        }


        /// <summary>
        /// Compares two strings by ordinal comparison, so case and culture matter ("Table" differs
        /// from "TABLE"), and two nulls count as equal. A mismatch throws ParsingException with
        /// both values formatted into the resource message.
        /// </summary>
        private void AssertEquals(String expected, String actual)
        {
            if (!String.Equals(expected, actual, StringComparison.Ordinal))
            {
                throw new ParsingException(String.Format(Properties.Resources.ExpectedFoundError, expected, actual));
            }
        }
}
}
