using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;


namespace BELDERIX.IM.CH.InterlisImport.ILI 
{
	public partial class ILIParser : Parser
	{
		/// <summary>
		/// Follow sets for the spezzeichen rule, one per subrule call; each is pushed before the
		/// call and used to resynchronise after a syntax error.
		/// </summary>
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5487 = new BitSet(new ulong[]{0x0400000000000000UL});
		public static readonly BitSet FOLLOW_k_BLANK_in_spezzeichen5490 = new BitSet(new ulong[]{0x0040000000000000UL,0x0018000000000000UL});
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5492 = new BitSet(new ulong[]{0x0040000000000000UL});
		public static readonly BitSet FOLLOW_EQUALS_in_spezzeichen5495 = new BitSet(new ulong[]{0x0040000000000100UL,0x0018000000000000UL});
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5497 = new BitSet(new ulong[]{0x0000000000000100UL});
		public static readonly BitSet FOLLOW_k_DEFAULT_in_spezzeichen5502 = new BitSet(new ulong[]{0x0000000000080100UL});
		public static readonly BitSet FOLLOW_code_in_spezzeichen5509 = new BitSet(new ulong[]{0x0000000000080000UL});
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5522 = new BitSet(new ulong[]{0x0000000000080000UL});
		public static readonly BitSet FOLLOW_COMMA_in_spezzeichen5525 = new BitSet(new ulong[]{0x0000000000000000UL,0x0018000000000000UL});
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5528 = new BitSet(new ulong[]{0x0000000000000000UL,0x0008000000000000UL});
		public static readonly BitSet FOLLOW_k_UNDEFINED_in_spezzeichen5531 = new BitSet(new ulong[]{0x0040000000000000UL,0x0018000000000000UL});
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5533 = new BitSet(new ulong[]{0x0040000000000000UL});
		public static readonly BitSet FOLLOW_EQUALS_in_spezzeichen5536 = new BitSet(new ulong[]{0x0040000000000100UL,0x0018000000000000UL});
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5538 = new BitSet(new ulong[]{0x0000000000000100UL});
		public static readonly BitSet FOLLOW_k_DEFAULT_in_spezzeichen5543 = new BitSet(new ulong[]{0x0000000000080100UL});
		public static readonly BitSet FOLLOW_code_in_spezzeichen5550 = new BitSet(new ulong[]{0x0000000000080000UL});
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5562 = new BitSet(new ulong[]{0x0000000000080000UL});
		public static readonly BitSet FOLLOW_COMMA_in_spezzeichen5565 = new BitSet(new ulong[]{0x0000000000000000UL,0x0010000000000000UL});
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5568 = new BitSet(new ulong[]{0x0000000000000000UL,0x2000000000000000UL});
		public static readonly BitSet FOLLOW_k_CONTINUE_in_spezzeichen5571 = new BitSet(new ulong[]{0x0040000000000000UL,0x0018000000000000UL});
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5573 = new BitSet(new ulong[]{0x0040000000000000UL});
		public static readonly BitSet FOLLOW_EQUALS_in_spezzeichen5576 = new BitSet(new ulong[]{0x0040000000000100UL,0x0018000000000000UL});
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5578 = new BitSet(new ulong[]{0x0000000000000100UL});
		public static readonly BitSet FOLLOW_k_DEFAULT_in_spezzeichen5583 = new BitSet(new ulong[]{0x0010000000000000UL});
		public static readonly BitSet FOLLOW_code_in_spezzeichen5590 = new BitSet(new ulong[]{0x0010000000000000UL});
		public static readonly BitSet FOLLOW_ws_in_spezzeichen5602 = new BitSet(new ulong[]{0x0010000000000000UL});
		public static readonly BitSet FOLLOW_SEMICOLON_in_spezzeichen5605 = new BitSet(new ulong[]{0x0000000000000002UL});
		/// <summary>
		/// Follow sets for the transferId rule, used the same way.
		/// </summary>
		public static readonly BitSet FOLLOW_ws_in_transferId5625 = new BitSet(new ulong[]{0x4000000000000000UL});
		public static readonly BitSet FOLLOW_k_TID_in_transferId5628 = new BitSet(new ulong[]{0x0040000000000000UL,0x0018100000000000UL});
		public static readonly BitSet FOLLOW_ws_in_transferId5630 = new BitSet(new ulong[]{0x0040000000000000UL});
		public static readonly BitSet FOLLOW_EQUALS_in_transferId5633 = new BitSet(new ulong[]{0x0000000000081010UL,0x0010300000000000UL});
		public static readonly BitSet FOLLOW_wsNoExplanation_in_transferId5635 = new BitSet(new ulong[]{0x0000000000081000UL,0x0010000000000000UL});
		public static readonly BitSet FOLLOW_k_I16_in_transferId5641 = new BitSet(new ulong[]{0x0000000000080000UL});
		public static readonly BitSet FOLLOW_k_I32_in_transferId5654 = new BitSet(new ulong[]{0x0000000000080000UL});
		public static readonly BitSet FOLLOW_k_ANY_in_transferId5667 = new BitSet(new ulong[]{0x0000000000080000UL});
		public static readonly BitSet FOLLOW_explanation_in_transferId5680 = new BitSet(new ulong[]{0x0000000000080000UL});
		public static readonly BitSet FOLLOW_ws_in_transferId5693 = new BitSet(new ulong[]{0x0000000000080000UL});
		public static readonly BitSet FOLLOW_SEMICOLON_in_transferId5696 = new BitSet(new ulong[]{0x0000000000000002UL});
		/// <summary>
		/// Follow sets used only inside the speculative predicate fragments.
		/// </summary>
		public static readonly BitSet FOLLOW_ws_in_synpred1_ILI3308 = new BitSet(new ulong[]{0x1000000000000000UL});
		public static readonly BitSet FOLLOW_k_END_in_synpred1_ILI3311 = new BitSet(new ulong[]{0x0000000000000000UL,0x0018000000000000UL});
		public static readonly BitSet FOLLOW_ws_in_synpred1_ILI3313 = new BitSet(new ulong[]{0x0000000000080000UL});
		public static readonly BitSet FOLLOW_SEMICOLON_in_synpred1_ILI3316 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet FOLLOW_ws_in_synpred2_ILI3451 = new BitSet(new ulong[]{0x2000000000000000UL});
		public static readonly BitSet FOLLOW_k_OPTIONAL_in_synpred2_ILI3454 = new BitSet(new ulong[]{0x0000000000000002UL});
		public static readonly BitSet FOLLOW_attributtyp_in_synpred3_ILI3585 = new BitSet(new ulong[]{0x0000000000000002UL});
    
	// $ANTLR start "spezzeichen"
	// ILI.g3:171:1: spezzeichen returns [char blank = '_', char undef = '@', char cont = '\\\\'] : ( ws )? k_BLANK ( ws )? EQUALS ( ws )? (d= k_DEFAULT |d= code ) ( ws )? COMMA ( ws )? k_UNDEFINED ( ws )? EQUALS ( ws )? (d= k_DEFAULT |d= code ) ( ws )? COMMA ( ws )? k_CONTINUE ( ws )? EQUALS ( ws )? (d= k_DEFAULT |d= code ) ( ws )? SEMICOLON ;
	public ILIParser.spezzeichen_return spezzeichen() // throws RecognitionException [1]
	{   
	    ILIParser.spezzeichen_return retval = new ILIParser.spezzeichen_return();
	    retval.Start = input.LT(1);
		long d = 0;

		 // Defaults apply whenever a setting is written as the DEFAULT keyword, because only the
		 // code branches below overwrite these fields.
		 retval.blank = '_'; retval.undef = '@'; retval.cont = '\\'; 
			try 
			{
			// ILI.g3:172:2: ( ( ws )? k_BLANK ( ws )? EQUALS ( ws )? (d= k_DEFAULT |d= code ) ( ws )? COMMA ( ws )? k_UNDEFINED ( ws )? EQUALS ( ws )? (d= k_DEFAULT |d= code ) ( ws )? COMMA ( ws )? k_CONTINUE ( ws )? EQUALS ( ws )? (d= k_DEFAULT |d= code ) ( ws )? SEMICOLON )
			// ILI.g3:172:4: ( ws )? k_BLANK ( ws )? EQUALS ( ws )? (d= k_DEFAULT |d= code ) ( ws )? COMMA ( ws )? k_UNDEFINED ( ws )? EQUALS ( ws )? (d= k_DEFAULT |d= code ) ( ws )? COMMA ( ws )? k_CONTINUE ( ws )? EQUALS ( ws )? (d= k_DEFAULT |d= code ) ( ws )? SEMICOLON
			{
			// ILI.g3:172:4: ( ws )?
			int alt164 = 2;
			int LA164_0 = input.LA(1);
			
			// Optional whitespace is entered only on EXCLAMATION, SLASH or a token type between
			// NEWLINE and WHITESPACE; the range test relies on those token numbers being
			// contiguous.
			if ( (LA164_0 == EXCLAMATION || LA164_0 == SLASH || (LA164_0 >= NEWLINE && LA164_0 <= WHITESPACE)) )
			{
			    alt164 = 1;
			}
			switch (alt164) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	// Every PushFollow must be matched by the _fsp decrement after the call;
			        	// the pushed set is what error recovery resynchronises on, and an
			        	// unbalanced stack breaks recovery in later rules.
			        	PushFollow(FOLLOW_ws_in_spezzeichen5487);
			        	ws();
			        	state._fsp--;
			        	// A failed subrule during backtracking returns at once so the failure
			        	// propagates up to the predicate that started the speculation.
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			PushFollow(FOLLOW_k_BLANK_in_spezzeichen5490);
			k_BLANK();
			state._fsp--;
			if (state.failed) return retval;
			// ILI.g3:172:13: ( ws )?
			int alt165 = 2;
			int LA165_0 = input.LA(1);
			
			if ( (LA165_0 == EXCLAMATION || LA165_0 == SLASH || (LA165_0 >= NEWLINE && LA165_0 <= WHITESPACE)) )
			{
			    alt165 = 1;
			}
			switch (alt165) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_spezzeichen5492);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			Match(input,EQUALS,FOLLOW_EQUALS_in_spezzeichen5495); if (state.failed) return retval;
			// ILI.g3:172:22: ( ws )?
			int alt166 = 2;
			int LA166_0 = input.LA(1);
			
			if ( (LA166_0 == EXCLAMATION || LA166_0 == SLASH || (LA166_0 >= NEWLINE && LA166_0 <= WHITESPACE)) )
			{
			    alt166 = 1;
			}
			switch (alt166) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_spezzeichen5497);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			// ILI.g3:173:5: (d= k_DEFAULT |d= code )
			int alt167 = 2;
			int LA167_0 = input.LA(1);
			
			// One token decides the branch: CAP_D starts DEFAULT and a digit starts a numeric
			// code.
			if ( (LA167_0 == CAP_D) )
			{
			    alt167 = 1;
			}
			else if ( ((LA167_0 >= DIG_0 && LA167_0 <= DIG_9)) )
			{
			    alt167 = 2;
			}
			else 
			{
			    // While backtracking, a dead end is signalled through state.failed instead of an
			    // exception, so a speculative attempt can be abandoned and rewound cheaply.
			    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
			    NoViableAltException nvae_d167s0 =
			        new NoViableAltException("", 178, 0, input);
			
			    throw nvae_d167s0;
			}
			switch (alt167) 
			{
			    case 1 :
			        // ILI.g3:173:7: d= k_DEFAULT
			        {
			        	PushFollow(FOLLOW_k_DEFAULT_in_spezzeichen5502);
			        	k_DEFAULT();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			    case 2 :
			        // ILI.g3:173:21: d= code
			        {
			        	PushFollow(FOLLOW_code_in_spezzeichen5509);
			        	// code() yields a long; the cast to char keeps only the low 16 bits in an
			        	// unchecked context, e.g. 95 gives '_' and 65631 also gives '_'.
			        	d = code();
			        	state._fsp--;
			        	if (state.failed) return retval;
			        	// Actions run only when backtracking is zero, so a speculative pass
			        	// through this rule never changes the returned characters.
			        	if ( state.backtracking == 0 ) retval.blank =  (char)d;

			        }
			        break;
			
			}

			// ILI.g3:173:66: ( ws )?
			int alt168 = 2;
			int LA168_0 = input.LA(1);
			
			if ( (LA168_0 == EXCLAMATION || LA168_0 == SLASH || (LA168_0 >= NEWLINE && LA168_0 <= WHITESPACE)) )
			{
			    alt168 = 1;
			}
			switch (alt168) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_spezzeichen5522);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			Match(input,COMMA,FOLLOW_COMMA_in_spezzeichen5525); if (state.failed) return retval;
			// ILI.g3:173:75: ( ws )?
			int alt169 = 2;
			int LA169_0 = input.LA(1);
			
			if ( (LA169_0 == EXCLAMATION || LA169_0 == SLASH || (LA169_0 >= NEWLINE && LA169_0 <= WHITESPACE)) )
			{
			    alt169 = 1;
			}
			switch (alt169) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_spezzeichen5528);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			// The three settings are fixed in the order BLANK, UNDEFINED, CONTINUE, each separated
			// by a comma; a reordered or missing entry fails at the keyword match.
			PushFollow(FOLLOW_k_UNDEFINED_in_spezzeichen5531);
			k_UNDEFINED();
			state._fsp--;
			if (state.failed) return retval;
			// ILI.g3:173:89: ( ws )?
			int alt170 = 2;
			int LA170_0 = input.LA(1);
			
			if ( (LA170_0 == EXCLAMATION || LA170_0 == SLASH || (LA170_0 >= NEWLINE && LA170_0 <= WHITESPACE)) )
			{
			    alt170 = 1;
			}
			switch (alt170) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_spezzeichen5533);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			Match(input,EQUALS,FOLLOW_EQUALS_in_spezzeichen5536); if (state.failed) return retval;
			// ILI.g3:173:98: ( ws )?
			int alt171 = 2;
			int LA171_0 = input.LA(1);
			
			if ( (LA171_0 == EXCLAMATION || LA171_0 == SLASH || (LA171_0 >= NEWLINE && LA171_0 <= WHITESPACE)) )
			{
			    alt171 = 1;
			}
			switch (alt171) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_spezzeichen5538);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			// ILI.g3:174:5: (d= k_DEFAULT |d= code )
			int alt172 = 2;
			int LA172_0 = input.LA(1);
			
			if ( (LA172_0 == CAP_D) )
			{
			    alt172 = 1;
			}
			else if ( ((LA172_0 >= DIG_0 && LA172_0 <= DIG_9)) )
			{
			    alt172 = 2;
			}
			else 
			{
			    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
			    NoViableAltException nvae_d172s0 =
			        new NoViableAltException("", 183, 0, input);
			
			    throw nvae_d172s0;
			}
			switch (alt172) 
			{
			    case 1 :
			        // ILI.g3:174:7: d= k_DEFAULT
			        {
			        	PushFollow(FOLLOW_k_DEFAULT_in_spezzeichen5543);
			        	k_DEFAULT();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			    case 2 :
			        // ILI.g3:174:21: d= code
			        {
			        	PushFollow(FOLLOW_code_in_spezzeichen5550);
			        	d = code();
			        	state._fsp--;
			        	if (state.failed) return retval;
			        	// Same rule as for blank: only an explicit code replaces the '@' preset,
			        	// and only outside backtracking.
			        	if ( state.backtracking == 0 ) retval.undef =  (char)d;

			        }
			        break;
			
			}

			// ILI.g3:174:66: ( ws )?
			int alt173 = 2;
			int LA173_0 = input.LA(1);
			
			if ( (LA173_0 == EXCLAMATION || LA173_0 == SLASH || (LA173_0 >= NEWLINE && LA173_0 <= WHITESPACE)) )
			{
			    alt173 = 1;
			}
			switch (alt173) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_spezzeichen5562);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			Match(input,COMMA,FOLLOW_COMMA_in_spezzeichen5565); if (state.failed) return retval;
			// ILI.g3:174:75: ( ws )?
			int alt174 = 2;
			int LA174_0 = input.LA(1);
			
			if ( (LA174_0 == EXCLAMATION || LA174_0 == SLASH || (LA174_0 >= NEWLINE && LA174_0 <= WHITESPACE)) )
			{
			    alt174 = 1;
			}
			switch (alt174) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_spezzeichen5568);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			PushFollow(FOLLOW_k_CONTINUE_in_spezzeichen5571);
			k_CONTINUE();
			state._fsp--;
			if (state.failed) return retval;
			// ILI.g3:174:90: ( ws )?
			int alt175 = 2;
			int LA175_0 = input.LA(1);
			
			if ( (LA175_0 == EXCLAMATION || LA175_0 == SLASH || (LA175_0 >= NEWLINE && LA175_0 <= WHITESPACE)) )
			{
			    alt175 = 1;
			}
			switch (alt175) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_spezzeichen5573);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			Match(input,EQUALS,FOLLOW_EQUALS_in_spezzeichen5576); if (state.failed) return retval;
			// ILI.g3:174:99: ( ws )?
			int alt176 = 2;
			int LA176_0 = input.LA(1);
			
			if ( (LA176_0 == EXCLAMATION || LA176_0 == SLASH || (LA176_0 >= NEWLINE && LA176_0 <= WHITESPACE)) )
			{
			    alt176 = 1;
			}
			switch (alt176) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_spezzeichen5578);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			// ILI.g3:175:5: (d= k_DEFAULT |d= code )
			int alt177 = 2;
			int LA177_0 = input.LA(1);
			
			if ( (LA177_0 == CAP_D) )
			{
			    alt177 = 1;
			}
			else if ( ((LA177_0 >= DIG_0 && LA177_0 <= DIG_9)) )
			{
			    alt177 = 2;
			}
			else 
			{
			    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
			    NoViableAltException nvae_d177s0 =
			        new NoViableAltException("", 188, 0, input);
			
			    throw nvae_d177s0;
			}
			switch (alt177) 
			{
			    case 1 :
			        // ILI.g3:175:7: d= k_DEFAULT
			        {
			        	PushFollow(FOLLOW_k_DEFAULT_in_spezzeichen5583);
			        	k_DEFAULT();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			    case 2 :
			        // ILI.g3:175:21: d= code
			        {
			        	PushFollow(FOLLOW_code_in_spezzeichen5590);
			        	d = code();
			        	state._fsp--;
			        	if (state.failed) return retval;
			        	// Same rule as for blank: only an explicit code replaces the '\' preset,
			        	// and only outside backtracking.
			        	if ( state.backtracking == 0 ) retval.cont =  (char)d;

			        }
			        break;
			
			}

			// ILI.g3:175:66: ( ws )?
			int alt178 = 2;
			int LA178_0 = input.LA(1);
			
			if ( (LA178_0 == EXCLAMATION || LA178_0 == SLASH || (LA178_0 >= NEWLINE && LA178_0 <= WHITESPACE)) )
			{
			    alt178 = 1;
			}
			switch (alt178) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_spezzeichen5602);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			// The closing semicolon is required; without it the rule raises a mismatch and falls
			// into recovery below.
			Match(input,SEMICOLON,FOLLOW_SEMICOLON_in_spezzeichen5605); if (state.failed) return retval;

			}

			// Stop is only set when the whole statement matched; after a recognition error it
			// keeps whatever the return object held before.
			retval.Stop = input.LT(-1);

		}

		catch (RecognitionException re) 
		{
			// Errors are reported and recovered here rather than rethrown, so callers get a result
			// even on bad input; characters parsed before the error stay set and the rest keep
			// their defaults.
			ReportError(re);
			Recover(input,re);
		}
		return retval;
	}
	// $ANTLR end "spezzeichen"

	// $ANTLR start "transferId"
	// ILI.g3:186:1: transferId returns [int format, String e] : ( ws )? k_TID EQUALS ( wsNoExplanation )? ( k_I16 {...}|k_I32 {...}|k_ANY {...}|explanation {...}) ( ws )? SEMICOLON ;
	public ILIParser.transferId_return transferId() // throws RecognitionException [1]
	{   
	    ILIParser.transferId_return retval = new ILIParser.transferId_return();
	    retval.Start = input.LT(1);
		String explanation167 = default(String);

		// e starts as null so a caller can tell that no explanation was given.
		retval.e = null;
		try 
		{
			// ILI.g3:187:2: ( ( ws )? k_TID EQUALS ( wsNoExplanation )? ( k_I16 {...}|k_I32 {...}|k_ANY {...}|explanation {...}) ( ws )? SEMICOLON )
			// ILI.g3:188:8: ( ws )? k_TID EQUALS ( wsNoExplanation )? ( k_I16 {...}|k_I32 {...}|k_ANY {...}|explanation {...}) ( ws )? SEMICOLON
			{
			// ILI.g3:188:8: ( ws )?
			int alt179 = 2;
			int LA179_0 = input.LA(1);
			
			if ( (LA179_0 == EXCLAMATION || LA179_0 == SLASH || (LA179_0 >= NEWLINE && LA179_0 <= WHITESPACE)) )
			{
			    alt179 = 1;
			}
			switch (alt179) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_transferId5625);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			PushFollow(FOLLOW_k_TID_in_transferId5628);
			k_TID();
			state._fsp--;
			if (state.failed) return retval;
			// ILI.g3:188:16: ( ws )?
			int alt180 = 2;
			int LA180_0 = input.LA(1);
			
			if ( (LA180_0 == EXCLAMATION || LA180_0 == SLASH || (LA180_0 >= NEWLINE && LA180_0 <= WHITESPACE)) )
			{
			    alt180 = 1;
			}
			switch (alt180) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_transferId5630);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			Match(input,EQUALS,FOLLOW_EQUALS_in_transferId5633); if (state.failed) return retval;
			// ILI.g3:188:25: ( wsNoExplanation )?
			int alt181 = 2;
			int LA181_0 = input.LA(1);
			
			// Unlike the other whitespace checks, SLASH is excluded here because a slash after the
			// equals sign must reach the explanation alternative below instead of being consumed
			// as whitespace.
			if ( (LA181_0 == EXCLAMATION || (LA181_0 >= NEWLINE && LA181_0 <= WHITESPACE)) )
			{
			    alt181 = 1;
			}
			switch (alt181) 
			{
			    case 1 :
			        // ILI.g3:0:0: wsNoExplanation
			        {
			        	PushFollow(FOLLOW_wsNoExplanation_in_transferId5635);
			        	wsNoExplanation();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			// ILI.g3:189:8: ( k_I16 {...}|k_I32 {...}|k_ANY {...}|explanation {...})
			int alt182 = 4;
			// I16 and I32 share the first token CAP_I, so the choice needs a second token of
			// lookahead: DIG_1 selects I16 and DIG_3 selects I32.
			switch ( input.LA(1) ) 
			{
			case CAP_I:
				{
			    int LA182_1 = input.LA(2);
			    
			    if ( (LA182_1 == DIG_1) )
			    {
			        alt182 = 1;
			    }
			    else if ( (LA182_1 == DIG_3) )
			    {
			        alt182 = 2;
			    }
			    else 
			    {
			        if ( state.backtracking > 0 ) {state.failed = true; return retval;}
			        NoViableAltException nvae_d182s1 =
			            new NoViableAltException("", 193, 1, input);
			    
			        throw nvae_d182s1;
			    }
			    }
			    break;
			// ANY is chosen on its first token alone; the k_ANY rule checks the remaining
			// characters.
			case CAP_A:
				{
			    alt182 = 3;
			    }
			    break;
			case SLASH:
				{
			    alt182 = 4;
			    }
			    break;
				default:
				    if ( state.backtracking > 0 ) {state.failed = true; return retval;}
				    NoViableAltException nvae_d182s0 =
				        new NoViableAltException("", 193, 0, input);
				
				    throw nvae_d182s0;
			}
			
			switch (alt182) 
			{
			    case 1 :
			        // ILI.g3:190:7: k_I16
			        {
			        	PushFollow(FOLLOW_k_I16_in_transferId5641);
			        	k_I16();
			        	state._fsp--;
			        	if (state.failed) return retval;
			        	// format is only written here and in the sibling branches, and never while
			        	// backtracking.
			        	if ( state.backtracking == 0 ) retval.format =  Encoding.IdFormat.Int16;

			        }
			        break;
			    case 2 :
			        // ILI.g3:191:7: k_I32
			        {
			        	PushFollow(FOLLOW_k_I32_in_transferId5654);
			        	k_I32();
			        	state._fsp--;
			        	if (state.failed) return retval;
			        	if ( state.backtracking == 0 ) retval.format =  Encoding.IdFormat.Int32;

			        }
			        break;
			    case 3 :
			        // ILI.g3:192:7: k_ANY
			        {
			        	PushFollow(FOLLOW_k_ANY_in_transferId5667);
			        	k_ANY();
			        	state._fsp--;
			        	if (state.failed) return retval;
			        	if ( state.backtracking == 0 ) retval.format =  Encoding.IdFormat.Any;

			        }
			        break;
			    case 4 :
			        // ILI.g3:193:7: explanation
			        {
			        	PushFollow(FOLLOW_explanation_in_transferId5680);
			        	explanation167 = explanation();
			        	state._fsp--;
			        	if (state.failed) return retval;
			        	// Only the explanation form fills e; for I16, I32 and ANY it stays null as
			        	// set at the start of the rule.
			        	if ( state.backtracking == 0 ) { retval.format =  Encoding.IdFormat.Special; retval.e =  explanation167; }

			        }
			        break;
			
			}

			// ILI.g3:194:8: ( ws )?
			int alt183 = 2;
			int LA183_0 = input.LA(1);
			
			if ( (LA183_0 == EXCLAMATION || LA183_0 == SLASH || (LA183_0 >= NEWLINE && LA183_0 <= WHITESPACE)) )
			{
			    alt183 = 1;
			}
			switch (alt183) 
			{
			    case 1 :
			        // ILI.g3:0:0: ws
			        {
			        	PushFollow(FOLLOW_ws_in_transferId5693);
			        	ws();
			        	state._fsp--;
			        	if (state.failed) return retval;

			        }
			        break;
			
			}

			// A missing semicolon is handled like any other recognition error: reported,
			// recovered, and the partial result returned.
			Match(input,SEMICOLON,FOLLOW_SEMICOLON_in_transferId5696); if (state.failed) return retval;

			}

			retval.Stop = input.LT(-1);

		}

		catch (RecognitionException re) 
		{
			ReportError(re);
			Recover(input,re);
		}
		return retval;
	}
	// $ANTLR end "transferId"

	// $ANTLR start "synpred1_ILI"
	public void synpred1_ILI_fragment() {
		// ILI.g3:425:7: ( ( ws )? k_END SEMICOLON )
		// ILI.g3:425:8: ( ws )? k_END SEMICOLON
		{
		// ILI.g3:425:8: ( ws )?
		int alt217 = 2;
		// Predicate fragment: optional whitespace, END, optional whitespace, semicolon. It is run
		// only through synpred1_ILI, which rewinds afterwards.
		int LA217_0 = input.LA(1);
		
		if ( (LA217_0 == EXCLAMATION || LA217_0 == SLASH || (LA217_0 >= NEWLINE && LA217_0 <= WHITESPACE)) )
		{
		    alt217 = 1;
		}
		switch (alt217) 
		{
		    case 1 :
		        // ILI.g3:0:0: ws
		        {
		        	PushFollow(FOLLOW_ws_in_synpred1_ILI3308);
		        	ws();
		        	state._fsp--;
		        	if (state.failed) return ;

		        }
		        break;
		
		}

		PushFollow(FOLLOW_k_END_in_synpred1_ILI3311);
		k_END();
		state._fsp--;
		if (state.failed) return ;
		// ILI.g3:425:16: ( ws )?
		int alt218 = 2;
		int LA218_0 = input.LA(1);
		
		if ( (LA218_0 == EXCLAMATION || LA218_0 == SLASH || (LA218_0 >= NEWLINE && LA218_0 <= WHITESPACE)) )
		{
		    alt218 = 1;
		}
		switch (alt218) 
		{
		    case 1 :
		        // ILI.g3:0:0: ws
		        {
		        	PushFollow(FOLLOW_ws_in_synpred1_ILI3313);
		        	ws();
		        	state._fsp--;
		        	if (state.failed) return ;

		        }
		        break;
		
		}

		Match(input,SEMICOLON,FOLLOW_SEMICOLON_in_synpred1_ILI3316); if (state.failed) return ;

		}
	}
	// $ANTLR end "synpred1_ILI"

	// $ANTLR start "synpred2_ILI"
	public void synpred2_ILI_fragment() {
		// ILI.g3:466:3: ( ( ws )? k_OPTIONAL )
		// ILI.g3:466:4: ( ws )? k_OPTIONAL
		{
		// ILI.g3:466:4: ( ws )?
		int alt226 = 2;
		// Predicate fragment: optional whitespace followed by OPTIONAL; matching the keyword is
		// enough, nothing after it is checked.
		int LA226_0 = input.LA(1);
		
		if ( (LA226_0 == EXCLAMATION || LA226_0 == SLASH || (LA226_0 >= NEWLINE && LA226_0 <= WHITESPACE)) )
		{
		    alt226 = 1;
		}
		switch (alt226) 
		{
		    case 1 :
		        // ILI.g3:0:0: ws
		        {
		        	PushFollow(FOLLOW_ws_in_synpred2_ILI3451);
		        	ws();
		        	state._fsp--;
		        	if (state.failed) return ;

		        }
		        break;
		
		}

		PushFollow(FOLLOW_k_OPTIONAL_in_synpred2_ILI3454);
		k_OPTIONAL();
		state._fsp--;
		if (state.failed) return ;

		}
	}
	// $ANTLR end "synpred2_ILI"

	// $ANTLR start "synpred3_ILI"
	public void synpred3_ILI_fragment() {
		// ILI.g3:498:7: ( attributtyp )
		// ILI.g3:498:7: attributtyp
		{
		// Predicate fragment: succeeds when a complete attributtyp can be parsed at the current
		// position.
		PushFollow(FOLLOW_attributtyp_in_synpred3_ILI3585);
		attributtyp();
		state._fsp--;
		if (state.failed) return ;

		}
	}
	// $ANTLR end "synpred3_ILI"

	// Delegated rules

	public bool synpred3_ILI() 
	{
		// Raising the backtracking level makes nested rules skip their actions and fail through
		// state.failed instead of throwing.
		state.backtracking++;
		// The mark lets the input be rewound so the predicate never consumes tokens, whatever its
		// outcome.
		int start = input.Mark();
		try 
		{
			synpred3_ILI_fragment(); // can never throw exception
		}
		catch (RecognitionException re) 
		{
			Console.Error.WriteLine("impossible: " + re);
		}
		// The result must be read before failed is cleared below; clearing first would report
		// every attempt as a success.
		bool success = !state.failed;
		// Rewind before lowering the backtracking level so the caller continues from the exact
		// position where the prediction started.
		input.Rewind(start);
		state.backtracking--;
		// Clearing failed keeps a failed speculation from making the caller's own parse look
		// failed.
		state.failed = false;
		return success;
	}
	public bool synpred1_ILI() 
	{
		// Same protocol as synpred3_ILI: raise backtracking, mark, try, record the result, rewind,
		// restore.
		state.backtracking++;
		int start = input.Mark();
		try 
		{
			synpred1_ILI_fragment(); // can never throw exception
		}
		catch (RecognitionException re) 
		{
			Console.Error.WriteLine("impossible: " + re);
		}
		bool success = !state.failed;
		input.Rewind(start);
		state.backtracking--;
		state.failed = false;
		return success;
	}
	public bool synpred2_ILI() 
	{
		// Same protocol as synpred3_ILI: raise backtracking, mark, try, record the result, rewind,
		// restore.
		state.backtracking++;
		int start = input.Mark();
		try 
		{
			synpred2_ILI_fragment(); // can never throw exception
		}
		catch (RecognitionException re) 
		{
			Console.Error.WriteLine("impossible: " + re);
		}
		bool success = !state.failed;
		input.Rewind(start);
		state.backtracking--;
		state.failed = false;
		return success;
	}


	#region DFA

	/// <summary>
	/// Rules that predict through these DFA objects need this to have run first.
	/// </summary>
	private void InitializeCyclicDFAs()
	{
    	this.dfa8 = new DFA8(this);
	    this.dfa16 = new DFA16(this);
	    this.dfa20 = new DFA20(this);
	    this.dfa21 = new DFA21(this);
	    this.dfa22 = new DFA22(this);
	    this.dfa27 = new DFA27(this);
	    this.dfa34 = new DFA34(this);
	    this.dfa32 = new DFA32(this);
	    this.dfa36 = new DFA36(this);
	    this.dfa37 = new DFA37(this);
	    this.dfa42 = new DFA42(this);
	    this.dfa52 = new DFA52(this);
	    // DFA57, DFA65 and DFA72 also receive a special-state transition callback, because some of
	    // their states are decided by code rather than by the tables alone.
	    this.dfa57 = new DFA57(this, DFA57_SpecialStateTransition);
	    this.dfa60 = new DFA60(this);
	    this.dfa69 = new DFA69(this);
	    this.dfa65 = new DFA65(this, DFA65_SpecialStateTransition);
	    this.dfa66 = new DFA66(this);
	    this.dfa67 = new DFA67(this);
	    this.dfa72 = new DFA72(this, DFA72_SpecialStateTransition);
	    this.dfa73 = new DFA73(this);
	    this.dfa76 = new DFA76(this);
	    this.dfa94 = new DFA94(this);
	    this.dfa97 = new DFA97(this);
	    this.dfa104 = new DFA104(this);
	    this.dfa101 = new DFA101(this);
	    this.dfa103 = new DFA103(this);
	    this.dfa108 = new DFA108(this);
	    this.dfa113 = new DFA113(this);
	    this.dfa115 = new DFA115(this);
	    this.dfa128 = new DFA128(this);
	    this.dfa121 = new DFA121(this);
	    this.dfa123 = new DFA123(this);
	    this.dfa125 = new DFA125(this);
	    this.dfa127 = new DFA127(this);
	    this.dfa130 = new DFA130(this);
	    this.dfa132 = new DFA132(this);
	    this.dfa135 = new DFA135(this);
	    this.dfa138 = new DFA138(this);
	    this.dfa139 = new DFA139(this);
	    this.dfa150 = new DFA150(this);
	    this.dfa147 = new DFA147(this);
	    this.dfa153 = new DFA153(this);
	    this.dfa168 = new DFA168(this);
	}

    #endregion DFA
	}
} // namespace BELDERIX.IM.CH.InterlisImport.ILI
