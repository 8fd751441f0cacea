/*
 * Chooses the next state of decision 57's lookahead DFA in ILIParser whenever that DFA reaches one
 * of its special states, the states whose edges depend on the syntactic predicate synpred1_ILI().
 * The DFA passes a special-state number s. The matching case reads the type of the next token,
 * rewinds the stream to its last mark so the predicate can be tried from there, picks a target
 * state from the token type, and seeks back to where it read. A chosen state goes back to the DFA,
 * which keeps walking from it. When no branch fits, the method either marks a failed backtracking
 * attempt and returns -1, or reports and throws NoViableAltException.
 */
using System;
using System.Linq;
using Antlr.Runtime;
using Hashtable = System.Collections.Hashtable;

namespace BELDERIX.IM.CH.InterlisImport.ILI {
public partial class ILIParser : Parser 
{
	/// <summary>
	/// Takes the predicting DFA, the special-state number s and the input, and returns the next DFA
	/// state number, which is zero or more on any normal match. A return of -1 happens only while
	/// backtracking: state.failed has been set and the caller should drop the speculative path.
	/// Outside backtracking, a token that fits no branch never returns a value; it ends in an
	/// exception. Each case matches the current token against a fixed list of token types, so the
	/// result depends only on s, that token and, for some branches, the outcome of synpred1_ILI().
	/// </summary>
	protected internal int DFA57_SpecialStateTransition(Antlr.Runtime.DFA dfa, int s, IIntStream _input) //throws NoViableAltException
	{
			// The lookahead and the predicate both work on tokens, so the integer stream is cast
			// to ITokenStream here. Any other kind of IIntStream makes this cast throw
			// InvalidCastException before any case runs.
			ITokenStream input = (ITokenStream)_input;
		// The incoming state number is kept because every case reuses s for its own result and
		// first sets it to -1. The error report at the end needs the state the DFA was really in,
		// not that placeholder.
		int _s = s;
		// The cases cover special-state numbers 0 through 71. Any other value matches no case and
		// falls straight through to the failure handling after the switch, exactly as if a case
		// had found no matching branch.
		switch ( s )
		{
               	// Every case follows the same steps: read the next token type, save the index,
               	// rewind, choose a target, then seek back. A case that sets s returns it. A case
               	// that leaves s at -1 breaks out to the failure handling after the switch.
               	case 0 : 
                   	// LA(1) is read before the rewind, so every branch tests the token at the
                   	// DFA's current position and not the token at the mark.
                   	int LA57_165 = input.LA(1);
                   	 
                   	// The current index is saved so that Seek can come back to it later. Without
                   	// it the DFA would carry on from the marked position that Rewind leaves
                   	// behind, and would read the wrong tokens.
                   	int index57_165 = input.Index;
                   	// Rewind with no argument moves the stream back to its most recent mark.
                   	// synpred1_ILI() therefore starts matching from that position rather than from
                   	// the token just read.
                   	input.Rewind();
                   	// -1 means that no branch has been taken yet. It survives only if every test
                   	// in the chain below fails.
                   	s = -1;
                   	// Branches are tried from the top and the first match wins. CAP_L has its own
                   	// target, 157, and the letter range leaves a gap at CAP_L so it cannot claim
                   	// that token too. For example, CAP_K or CAP_M gives 58, any digit gives 59 and
                   	// COMMA gives 6. synpred1_ILI() runs only when the token is EQUALS, because &&
                   	// skips the call once the type test fails. A failed predicate leaves s at -1.
                   	if ( (LA57_165 == CAP_L) ) { s = 157; }

                   	else if ( (LA57_165 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_165 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_165 == SLASH) ) { s = 63; }

                   	else if ( (LA57_165 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_165 == COMMA || LA57_165 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_165 >= CAP_A && LA57_165 <= CAP_K) || (LA57_165 >= CAP_M && LA57_165 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_165 >= DIG_0 && LA57_165 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_165 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_165 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	// Restores the position saved before the rewind, whether or not a branch
                   	// matched. This undoes the Rewind, so the DFA continues from the same token it
                   	// just examined.
                   	input.Seek(index57_165);
                   	// Only a real state number goes back to the DFA. A -1 falls to the break and
                   	// on to the failure handling.
                   	if ( s >= 0 ) return s;
                   	break;
               	// Follows the same pattern as the case above, but the letter singled out is CAP_A,
               	// which goes to 136. A CAP_B takes the catch-all range and gives 58. UNDERSCORE
               	// gives 60, and an EQUALS whose predicate fails gives no state.
               	case 1 : 
                   	int LA57_164 = input.LA(1);
                   	 
                   	int index57_164 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Here the single token CAP_A gets its own state. CAP_A is the low end of the
                   	// usual range, so the catch-all range starts at CAP_B instead.
                   	if ( (LA57_164 == CAP_A) ) { s = 136; }

                   	else if ( (LA57_164 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_164 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_164 == SLASH) ) { s = 63; }

                   	else if ( (LA57_164 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_164 == COMMA || LA57_164 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_164 >= CAP_B && LA57_164 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_164 >= DIG_0 && LA57_164 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_164 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_164 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_164);
                   	if ( s >= 0 ) return s;
                   	break;
               	// No single letter is singled out here: the whole span CAP_A to LOW_Z goes to 58.
               	// Unlike most cases, the predicate-guarded EQUALS test comes before the letter,
               	// digit and underscore tests. COMMA or SEMICOLON still reaches 6, but only after
               	// all the tests above it have failed.
               	case 2 : 
                   	int LA57_14 = input.LA(1);
                   	 
                   	int index57_14 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Worked example: NEWLINE returns 62, a digit returns 59, and EQUALS returns
                   	// 65 only if synpred1_ILI() succeeds from the marked position. A token outside
                   	// every listed set, such as end of input, leaves s at -1.
                   	if ( (LA57_14 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_14 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_14 == SLASH) ) { s = 63; }

                   	else if ( (LA57_14 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_14 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( ((LA57_14 >= CAP_A && LA57_14 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_14 >= DIG_0 && LA57_14 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_14 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_14 == COMMA || LA57_14 == SEMICOLON) ) { s = 6; }
                   	input.Seek(index57_14);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_N is the distinguished letter in this case and goes to 124. The letter range
               	// is split into CAP_A to CAP_M and CAP_O to LOW_Z so that CAP_N is matched only
               	// once. For example, CAP_M or CAP_O gives 58.
               	case 3 : 
                   	int LA57_163 = input.LA(1);
                   	 
                   	int index57_163 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_163 == CAP_N) ) { s = 124; }

                   	else if ( (LA57_163 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_163 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_163 == SLASH) ) { s = 63; }

                   	else if ( (LA57_163 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_163 == COMMA || LA57_163 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_163 >= CAP_A && LA57_163 <= CAP_M) || (LA57_163 >= CAP_O && LA57_163 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_163 >= DIG_0 && LA57_163 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_163 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_163 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_163);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_O goes to 106. The range split at CAP_N and CAP_P keeps the two letter
               	// branches apart. A DIG_0 here gives 59 and UNDERSCORE gives 60, as in the plain
               	// cases.
               	case 4 : 
                   	int LA57_162 = input.LA(1);
                   	 
                   	int index57_162 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_162 == CAP_O) ) { s = 106; }

                   	else if ( (LA57_162 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_162 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_162 == SLASH) ) { s = 63; }

                   	else if ( (LA57_162 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_162 == COMMA || LA57_162 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_162 >= CAP_A && LA57_162 <= CAP_N) || (LA57_162 >= CAP_P && LA57_162 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_162 >= DIG_0 && LA57_162 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_162 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_162 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_162);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Letters are accepted here only through the predicate: CAP_A to LOW_Z gives 103
               	// if synpred1_ILI() succeeds, and otherwise leaves s at -1. There is no branch for
               	// digits or UNDERSCORE, so those tokens always end in failure. The separator
               	// tokens use their own targets: WHITESPACE 187, NEWLINE 188, SLASH 155 and
               	// EXCLAMATION 189.
               	case 5 : 
                   	int LA57_161 = input.LA(1);
                   	 
                   	int index57_161 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_161 == COMMA || LA57_161 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_161 == WHITESPACE) ) { s = 187; }

                   	else if ( (LA57_161 == NEWLINE) ) { s = 188; }

                   	else if ( (LA57_161 == SLASH) ) { s = 155; }

                   	else if ( (LA57_161 == EXCLAMATION) ) { s = 189; }

                   	else if ( ((LA57_161 >= CAP_A && LA57_161 <= LOW_Z)) && (synpred1_ILI())) { s = 103; }

                   	else if ( (LA57_161 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_161);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Only two tokens depend on the predicate in this case: EQUALS goes to 65 and
               	// CAP_T goes to 178. Every other letter has no branch at all, so CAP_S, for
               	// example, fails outright. Whitespace, newline, slash and exclamation go to the
               	// group 166 to 169.
               	case 6 : 
                   	int LA57_28 = input.LA(1);
                   	 
                   	int index57_28 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_28 == COMMA || LA57_28 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_28 == WHITESPACE) ) { s = 166; }

                   	else if ( (LA57_28 == NEWLINE) ) { s = 167; }

                   	else if ( (LA57_28 == SLASH) ) { s = 168; }

                   	else if ( (LA57_28 == EXCLAMATION) ) { s = 169; }

                   	else if ( (LA57_28 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( (LA57_28 == CAP_T) && (synpred1_ILI())) { s = 178; }
                   	input.Seek(index57_28);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_I goes to 97. The catch-all letter range is split into CAP_A to CAP_H and
               	// CAP_J to LOW_Z, so a CAP_H or a CAP_J gives 58.
               	case 7 : 
                   	int LA57_78 = input.LA(1);
                   	 
                   	int index57_78 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_78 == CAP_I) ) { s = 97; }

                   	else if ( (LA57_78 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_78 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_78 == SLASH) ) { s = 63; }

                   	else if ( (LA57_78 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_78 == COMMA || LA57_78 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_78 >= CAP_A && LA57_78 <= CAP_H) || (LA57_78 >= CAP_J && LA57_78 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_78 >= DIG_0 && LA57_78 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_78 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_78 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_78);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_T goes to 83. The split range CAP_A to CAP_S and CAP_U to LOW_Z sends every
               	// other letter to 58. The separator group is the common one, 61 to 64.
               	case 8 : 
                   	int LA57_42 = input.LA(1);
                   	 
                   	int index57_42 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_42 == CAP_T) ) { s = 83; }

                   	else if ( (LA57_42 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_42 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_42 == SLASH) ) { s = 63; }

                   	else if ( (LA57_42 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_42 == COMMA || LA57_42 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_42 >= CAP_A && LA57_42 <= CAP_S) || (LA57_42 >= CAP_U && LA57_42 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_42 >= DIG_0 && LA57_42 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_42 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_42 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_42);
                   	if ( s >= 0 ) return s;
                   	break;
               	// The set of token types and targets matches the case for state 2, only in a
               	// different order. The full letter span goes to 58, digits to 59 and UNDERSCORE to
               	// 60. EQUALS again depends on synpred1_ILI() and leads to 65.
               	case 9 : 
                   	int LA57_15 = input.LA(1);
                   	 
                   	int index57_15 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_15 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_15 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_15 == SLASH) ) { s = 63; }

                   	else if ( (LA57_15 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_15 == COMMA || LA57_15 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_15 >= CAP_A && LA57_15 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_15 >= DIG_0 && LA57_15 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_15 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_15 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_15);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same token sets and targets as the case for special state 6, but CAP_T is tested
               	// before EQUALS. This changes only which guarded test runs first. Each guarded
               	// test reaches the predicate only for its own token type.
               	case 10 : 
                   	int LA57_29 = input.LA(1);
                   	 
                   	int index57_29 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_29 == COMMA || LA57_29 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_29 == WHITESPACE) ) { s = 166; }

                   	else if ( (LA57_29 == NEWLINE) ) { s = 167; }

                   	else if ( (LA57_29 == SLASH) ) { s = 168; }

                   	else if ( (LA57_29 == EXCLAMATION) ) { s = 169; }
                   	else if ( (LA57_29 == CAP_T) && (synpred1_ILI())) { s = 178; }

                   	else if ( (LA57_29 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_29);
                   	if ( s >= 0 ) return s;
                   	break;
               	// With CAP_D singled out, a CAP_D returns 82, while a CAP_C or CAP_E returns 58.
               	// The separators and the predicate-guarded EQUALS behave as in the other
               	// single-letter cases.
               	case 11 : 
                   	int LA57_16 = input.LA(1);
                   	 
                   	int index57_16 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// CAP_D has a branch of its own, and the catch-all range skips it
                   	// with a gap (CAP_A to CAP_C, then CAP_E upward). Changing one without the other would
                   	// create overlap or a hole.
                   	if ( (LA57_16 == CAP_D) ) { s = 82; }

                   	else if ( (LA57_16 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_16 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_16 == SLASH) ) { s = 63; }

                   	else if ( (LA57_16 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_16 == COMMA || LA57_16 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_16 >= CAP_A && LA57_16 <= CAP_C) || (LA57_16 >= CAP_E && LA57_16 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_16 >= DIG_0 && LA57_16 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_16 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_16 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_16);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Identical in token sets and targets to the case for special state 10. Only CAP_T
               	// and EQUALS pass through synpred1_ILI(). A digit, UNDERSCORE or any letter other
               	// than CAP_T leaves s at -1.
               	case 12 : 
                   	int LA57_30 = input.LA(1);
                   	 
                   	int index57_30 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_30 == COMMA || LA57_30 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_30 == WHITESPACE) ) { s = 166; }

                   	else if ( (LA57_30 == NEWLINE) ) { s = 167; }

                   	else if ( (LA57_30 == SLASH) ) { s = 168; }

                   	else if ( (LA57_30 == EXCLAMATION) ) { s = 169; }
                   	else if ( (LA57_30 == CAP_T) && (synpred1_ILI())) { s = 178; }

                   	else if ( (LA57_30 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_30);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Uses the same targets as the case for special state 5: 187, 188, 155 and 189 for
               	// the separators, and 103 for a letter that passes the predicate. For example,
               	// WHITESPACE returns 187, while a DIG_0 has no branch and fails.
               	case 13 : 
                   	int LA57_31 = input.LA(1);
                   	 
                   	int index57_31 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_31 == COMMA || LA57_31 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_31 == WHITESPACE) ) { s = 187; }

                   	else if ( (LA57_31 == NEWLINE) ) { s = 188; }

                   	else if ( (LA57_31 == SLASH) ) { s = 155; }

                   	else if ( (LA57_31 == EXCLAMATION) ) { s = 189; }

                   	else if ( ((LA57_31 >= CAP_A && LA57_31 <= LOW_Z)) && (synpred1_ILI())) { s = 103; }

                   	else if ( (LA57_31 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_31);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Separators map to the group 112 to 115, and a letter counts only if
               	// synpred1_ILI() succeeds, in which case it goes to 129. Digits and UNDERSCORE are
               	// not listed, so they fail. A letter whose predicate fails also fails.
               	case 14 : 
                   	int LA57_32 = input.LA(1);
                   	 
                   	int index57_32 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_32 == COMMA || LA57_32 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_32 == WHITESPACE) ) { s = 112; }

                   	else if ( (LA57_32 == NEWLINE) ) { s = 113; }

                   	else if ( (LA57_32 == SLASH) ) { s = 114; }

                   	else if ( (LA57_32 == EXCLAMATION) ) { s = 115; }

                   	else if ( ((LA57_32 >= CAP_A && LA57_32 <= LOW_Z)) && (synpred1_ILI())) { s = 129; }

                   	else if ( (LA57_32 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_32);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same targets as special states 5 and 13, but the predicate-guarded EQUALS test
               	// comes before the guarded letter test. The two tests do not share a token type,
               	// so their order only sets which comparison runs first.
               	case 15 : 
                   	int LA57_33 = input.LA(1);
                   	 
                   	int index57_33 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_33 == COMMA || LA57_33 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_33 == WHITESPACE) ) { s = 187; }

                   	else if ( (LA57_33 == NEWLINE) ) { s = 188; }

                   	else if ( (LA57_33 == SLASH) ) { s = 155; }

                   	else if ( (LA57_33 == EXCLAMATION) ) { s = 189; }

                   	else if ( (LA57_33 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( ((LA57_33 >= CAP_A && LA57_33 <= LOW_Z)) && (synpred1_ILI())) { s = 103; }
                   	input.Seek(index57_33);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_E goes to 102. The range split at CAP_D and CAP_F keeps it from also
               	// matching 58. A CAP_D therefore returns 58.
               	case 16 : 
                   	int LA57_66 = input.LA(1);
                   	 
                   	int index57_66 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_66 == CAP_E) ) { s = 102; }

                   	else if ( (LA57_66 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_66 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_66 == SLASH) ) { s = 63; }

                   	else if ( (LA57_66 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_66 == COMMA || LA57_66 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_66 >= CAP_A && LA57_66 <= CAP_D) || (LA57_66 >= CAP_F && LA57_66 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_66 >= DIG_0 && LA57_66 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_66 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_66 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_66);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_L goes to 92, a different target from the CAP_L branch of special state 0,
               	// which uses 157. A state number is only meaningful together with the case that
               	// produced it.
               	case 17 : 
                   	int LA57_109 = input.LA(1);
                   	 
                   	int index57_109 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_109 == CAP_L) ) { s = 92; }

                   	else if ( (LA57_109 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_109 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_109 == SLASH) ) { s = 63; }

                   	else if ( (LA57_109 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_109 == COMMA || LA57_109 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_109 >= CAP_A && LA57_109 <= CAP_K) || (LA57_109 >= CAP_M && LA57_109 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_109 >= DIG_0 && LA57_109 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_109 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_109 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_109);
                   	if ( s >= 0 ) return s;
                   	break;
               	// No letter needs the predicate here: CAP_A to LOW_Z goes straight to 58. The
               	// separators use their own group, 108 to 111, rather than 61 to 64. For example,
               	// SLASH returns 110 and UNDERSCORE returns 60.
               	case 18 : 
                   	int LA57_43 = input.LA(1);
                   	 
                   	int index57_43 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_43 == WHITESPACE) ) { s = 108; }

                   	else if ( (LA57_43 == NEWLINE) ) { s = 109; }

                   	else if ( (LA57_43 == SLASH) ) { s = 110; }

                   	else if ( (LA57_43 == EXCLAMATION) ) { s = 111; }

                   	else if ( (LA57_43 == COMMA || LA57_43 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_43 >= CAP_A && LA57_43 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_43 >= DIG_0 && LA57_43 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_43 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_43 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_43);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_B goes to 81. Because CAP_B lies inside the catch-all range, the range is
               	// written as CAP_A alone plus CAP_C to LOW_Z. A CAP_A therefore gives 58, not 81.
               	case 19 : 
                   	int LA57_167 = input.LA(1);
                   	 
                   	int index57_167 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_167 == CAP_B) ) { s = 81; }

                   	else if ( (LA57_167 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_167 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_167 == SLASH) ) { s = 63; }

                   	else if ( (LA57_167 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_167 == COMMA || LA57_167 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_167 == CAP_A || (LA57_167 >= CAP_C && LA57_167 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_167 >= DIG_0 && LA57_167 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_167 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_167 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_167);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Only separators and EQUALS can continue from this state. No branch exists for
               	// letters, digits or UNDERSCORE, so any of those tokens leaves s at -1. For
               	// example, COMMA returns 6, EXCLAMATION returns 64, and CAP_A goes to the failure
               	// handling.
               	case 20 : 
                   	int LA57_56 = input.LA(1);
                   	 
                   	int index57_56 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_56 == COMMA || LA57_56 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_56 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_56 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_56 == SLASH) ) { s = 63; }

                   	else if ( (LA57_56 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_56 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_56);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Separators go to the group 116 to 119. A letter goes to 132 only when
               	// synpred1_ILI() succeeds. Digits and UNDERSCORE have no branch and fail.
               	case 21 : 
                   	int LA57_57 = input.LA(1);
                   	 
                   	int index57_57 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_57 == COMMA || LA57_57 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_57 == WHITESPACE) ) { s = 116; }

                   	else if ( (LA57_57 == NEWLINE) ) { s = 117; }

                   	else if ( (LA57_57 == SLASH) ) { s = 118; }

                   	else if ( (LA57_57 == EXCLAMATION) ) { s = 119; }

                   	else if ( (LA57_57 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( ((LA57_57 >= CAP_A && LA57_57 <= LOW_Z)) && (synpred1_ILI())) { s = 132; }
                   	input.Seek(index57_57);
                   	if ( s >= 0 ) return s;
                   	break;
               	// The predicate-guarded letter test comes first: a letter returns 126 if
               	// synpred1_ILI() succeeds. If the predicate fails, the remaining tests do not
               	// catch that letter either, because they check other token types, so s stays -1.
               	// The separators use the 108 to 111 group.
               	case 22 : 
                   	int LA57_44 = input.LA(1);
                   	 
                   	int index57_44 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( ((LA57_44 >= CAP_A && LA57_44 <= LOW_Z)) && (synpred1_ILI())) { s = 126; }

                   	else if ( (LA57_44 == WHITESPACE) ) { s = 108; }

                   	else if ( (LA57_44 == NEWLINE) ) { s = 109; }

                   	else if ( (LA57_44 == SLASH) ) { s = 110; }

                   	else if ( (LA57_44 == EXCLAMATION) ) { s = 111; }

                   	else if ( (LA57_44 == COMMA || LA57_44 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_44 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_44);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_N goes to 68. Here the letter, digit and underscore branches come before the
               	// separators, and COMMA or SEMICOLON is checked last. The outcome is the same as
               	// in the other orderings, because no token type appears in two branches of this
               	// chain.
               	case 23 : 
                   	int LA57_94 = input.LA(1);
                   	 
                   	int index57_94 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_94 == CAP_N) ) { s = 68; }

                   	else if ( ((LA57_94 >= CAP_A && LA57_94 <= CAP_M) || (LA57_94 >= CAP_O && LA57_94 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_94 >= DIG_0 && LA57_94 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_94 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_94 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_94 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_94 == SLASH) ) { s = 63; }

                   	else if ( (LA57_94 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_94 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( (LA57_94 == COMMA || LA57_94 == SEMICOLON) ) { s = 6; }
                   	input.Seek(index57_94);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same sets and targets as the case for special state 21: the 116 to 119 separator
               	// group, and 132 for a letter whose predicate succeeds. COMMA and SEMICOLON both
               	// return 6 without calling the predicate.
               	case 24 : 
                   	int LA57_58 = input.LA(1);
                   	 
                   	int index57_58 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_58 == COMMA || LA57_58 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_58 == WHITESPACE) ) { s = 116; }

                   	else if ( (LA57_58 == NEWLINE) ) { s = 117; }

                   	else if ( (LA57_58 == SLASH) ) { s = 118; }

                   	else if ( (LA57_58 == EXCLAMATION) ) { s = 119; }

                   	else if ( (LA57_58 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( ((LA57_58 >= CAP_A && LA57_58 <= LOW_Z)) && (synpred1_ILI())) { s = 132; }
                   	input.Seek(index57_58);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Letters are accepted without the predicate and go to 58, while the separators
               	// use the group 137 to 140. For example, NEWLINE returns 138 and DIG_9 returns 59.
               	case 25 : 
                   	int LA57_7 = input.LA(1);
                   	 
                   	int index57_7 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_7 == WHITESPACE) ) { s = 137; }

                   	else if ( (LA57_7 == NEWLINE) ) { s = 138; }

                   	else if ( (LA57_7 == SLASH) ) { s = 139; }

                   	else if ( (LA57_7 == EXCLAMATION) ) { s = 140; }

                   	else if ( (LA57_7 == COMMA || LA57_7 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_7 >= CAP_A && LA57_7 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_7 >= DIG_0 && LA57_7 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_7 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_7 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_7);
                   	if ( s >= 0 ) return s;
                   	break;
               	// This and the case for special state 67 are the only cases that name end of
               	// input, the -1 token type. Here it joins COMMA and SEMICOLON and returns 6. In
               	// every other case end of input has no branch and leads to failure. The separators
               	// use the group 93 to 96.
               	case 26 : 
                   	int LA57_8 = input.LA(1);
                   	 
                   	int index57_8 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_8 == WHITESPACE) ) { s = 93; }

                   	else if ( (LA57_8 == NEWLINE) ) { s = 94; }

                   	else if ( (LA57_8 == SLASH) ) { s = 95; }

                   	else if ( (LA57_8 == EXCLAMATION) ) { s = 96; }

                   	else if ( (LA57_8 == -1 || LA57_8 == COMMA || LA57_8 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_8 >= CAP_A && LA57_8 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_8 >= DIG_0 && LA57_8 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_8 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_8 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_8);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_N goes to 125. This differs from special state 3, where CAP_N gives 124, and
               	// from special state 23, where it gives 68. The remaining letters give 58.
               	case 27 : 
                   	int LA57_93 = input.LA(1);
                   	 
                   	int index57_93 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_93 == CAP_N) ) { s = 125; }

                   	else if ( (LA57_93 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_93 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_93 == SLASH) ) { s = 63; }

                   	else if ( (LA57_93 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_93 == COMMA || LA57_93 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_93 >= CAP_A && LA57_93 <= CAP_M) || (LA57_93 >= CAP_O && LA57_93 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_93 >= DIG_0 && LA57_93 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_93 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_93 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_93);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Separators map to 93 to 96, the same targets as special state 26. Letters here
               	// are guarded by the predicate and go to 103. End of input is not listed in this
               	// case, so an unmatched end of input fails here instead of returning 6.
               	case 28 : 
                   	int LA57_9 = input.LA(1);
                   	 
                   	int index57_9 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_9 == COMMA || LA57_9 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_9 == WHITESPACE) ) { s = 93; }

                   	else if ( (LA57_9 == NEWLINE) ) { s = 94; }

                   	else if ( (LA57_9 == SLASH) ) { s = 95; }

                   	else if ( (LA57_9 == EXCLAMATION) ) { s = 96; }

                   	else if ( (LA57_9 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( ((LA57_9 >= CAP_A && LA57_9 <= LOW_Z)) && (synpred1_ILI())) { s = 103; }
                   	input.Seek(index57_9);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same as the cases for special states 21 and 24: the 116 to 119 group, and 132
               	// for a guarded letter. A digit, UNDERSCORE or end of input has no branch.
               	case 29 : 
                   	int LA57_59 = input.LA(1);
                   	 
                   	int index57_59 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_59 == COMMA || LA57_59 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_59 == WHITESPACE) ) { s = 116; }

                   	else if ( (LA57_59 == NEWLINE) ) { s = 117; }

                   	else if ( (LA57_59 == SLASH) ) { s = 118; }

                   	else if ( (LA57_59 == EXCLAMATION) ) { s = 119; }

                   	else if ( (LA57_59 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( ((LA57_59 >= CAP_A && LA57_59 <= LOW_Z)) && (synpred1_ILI())) { s = 132; }
                   	input.Seek(index57_59);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same routing as the cases for special states 2, 9 and 36. All letters go to 58,
               	// digits to 59, UNDERSCORE to 60, and separators to 61 to 64.
               	case 30 : 
                   	int LA57_166 = input.LA(1);
                   	 
                   	int index57_166 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_166 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_166 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_166 == SLASH) ) { s = 63; }

                   	else if ( (LA57_166 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_166 == COMMA || LA57_166 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_166 >= CAP_A && LA57_166 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_166 >= DIG_0 && LA57_166 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_166 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_166 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_166);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_O goes to 70. The split range CAP_A to CAP_N and CAP_P to LOW_Z catches
               	// every other letter, and it is tested first among the catch-alls. COMMA or
               	// SEMICOLON comes last and still returns 6.
               	case 31 : 
                   	int LA57_6 = input.LA(1);
                   	 
                   	int index57_6 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_6 == CAP_O) ) { s = 70; }

                   	else if ( ((LA57_6 >= CAP_A && LA57_6 <= CAP_N) || (LA57_6 >= CAP_P && LA57_6 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_6 >= DIG_0 && LA57_6 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_6 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_6 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_6 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_6 == SLASH) ) { s = 63; }

                   	else if ( (LA57_6 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_6 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( (LA57_6 == COMMA || LA57_6 == SEMICOLON) ) { s = 6; }
                   	input.Seek(index57_6);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same targets as the case for special state 28: 93 to 96 for separators, and 103
               	// for a letter that passes the predicate. Only the order of the guarded letter and
               	// guarded EQUALS tests differs.
               	case 32 : 
                   	int LA57_11 = input.LA(1);
                   	 
                   	int index57_11 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_11 == COMMA || LA57_11 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_11 == WHITESPACE) ) { s = 93; }

                   	else if ( (LA57_11 == NEWLINE) ) { s = 94; }

                   	else if ( (LA57_11 == SLASH) ) { s = 95; }

                   	else if ( (LA57_11 == EXCLAMATION) ) { s = 96; }

                   	else if ( ((LA57_11 >= CAP_A && LA57_11 <= LOW_Z)) && (synpred1_ILI())) { s = 103; }

                   	else if ( (LA57_11 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_11);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Letters go to 58 without the predicate, and the separators use the group 112 to
               	// 115. Worked example: EXCLAMATION returns 115, CAP_Z returns 58, and an EQUALS
               	// whose predicate fails leaves s at -1.
               	case 33 : 
                   	int LA57_45 = input.LA(1);
                   	 
                   	int index57_45 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_45 == WHITESPACE) ) { s = 112; }

                   	else if ( (LA57_45 == NEWLINE) ) { s = 113; }

                   	else if ( (LA57_45 == SLASH) ) { s = 114; }

                   	else if ( (LA57_45 == EXCLAMATION) ) { s = 115; }

                   	else if ( (LA57_45 == COMMA || LA57_45 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_45 >= CAP_A && LA57_45 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_45 >= DIG_0 && LA57_45 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_45 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_45 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_45);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Separators map to 137 to 140, and a letter goes to 158 only if synpred1_ILI()
               	// succeeds. Digits and UNDERSCORE are not listed and fail.
               	case 34 : 
                   	int LA57_60 = input.LA(1);
                   	 
                   	int index57_60 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_60 == COMMA || LA57_60 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_60 == WHITESPACE) ) { s = 137; }

                   	else if ( (LA57_60 == NEWLINE) ) { s = 138; }

                   	else if ( (LA57_60 == SLASH) ) { s = 139; }

                   	else if ( (LA57_60 == EXCLAMATION) ) { s = 140; }

                   	else if ( ((LA57_60 >= CAP_A && LA57_60 <= LOW_Z)) && (synpred1_ILI())) { s = 158; }

                   	else if ( (LA57_60 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_60);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Separators here use 153, 154 and 156, and SLASH goes to 155. 155 is also the
               	// SLASH target in the 187, 188, 189 group of other cases, so the two groups share
               	// that state. A letter that passes the predicate goes to 103.
               	case 35 : 
                   	int LA57_34 = input.LA(1);
                   	 
                   	int index57_34 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_34 == COMMA || LA57_34 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_34 == WHITESPACE) ) { s = 153; }

                   	else if ( (LA57_34 == NEWLINE) ) { s = 154; }

                   	else if ( (LA57_34 == SLASH) ) { s = 155; }

                   	else if ( (LA57_34 == EXCLAMATION) ) { s = 156; }

                   	else if ( ((LA57_34 >= CAP_A && LA57_34 <= LOW_Z)) && (synpred1_ILI())) { s = 103; }

                   	else if ( (LA57_34 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_34);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same routing as special state 2. The unguarded letter, digit and underscore
               	// tests are checked first, and COMMA or SEMICOLON is checked last.
               	case 36 : 
                   	int LA57_10 = input.LA(1);
                   	 
                   	int index57_10 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( ((LA57_10 >= CAP_A && LA57_10 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_10 >= DIG_0 && LA57_10 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_10 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_10 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_10 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_10 == SLASH) ) { s = 63; }

                   	else if ( (LA57_10 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_10 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( (LA57_10 == COMMA || LA57_10 == SEMICOLON) ) { s = 6; }
                   	input.Seek(index57_10);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same as the case for special state 35, with the predicate-guarded EQUALS placed
               	// before the guarded letter test.
               	case 37 : 
                   	int LA57_35 = input.LA(1);
                   	 
                   	int index57_35 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_35 == COMMA || LA57_35 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_35 == WHITESPACE) ) { s = 153; }

                   	else if ( (LA57_35 == NEWLINE) ) { s = 154; }

                   	else if ( (LA57_35 == SLASH) ) { s = 155; }

                   	else if ( (LA57_35 == EXCLAMATION) ) { s = 156; }

                   	else if ( (LA57_35 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( ((LA57_35 >= CAP_A && LA57_35 <= LOW_Z)) && (synpred1_ILI())) { s = 103; }
                   	input.Seek(index57_35);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Letters go to 58 unguarded, and the separators use the group 116 to 119. For
               	// example, SLASH returns 118 and DIG_0 returns 59.
               	case 38 : 
                   	int LA57_36 = input.LA(1);
                   	 
                   	int index57_36 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_36 == WHITESPACE) ) { s = 116; }

                   	else if ( (LA57_36 == NEWLINE) ) { s = 117; }

                   	else if ( (LA57_36 == SLASH) ) { s = 118; }

                   	else if ( (LA57_36 == EXCLAMATION) ) { s = 119; }

                   	else if ( (LA57_36 == COMMA || LA57_36 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_36 >= CAP_A && LA57_36 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_36 >= DIG_0 && LA57_36 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_36 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_36 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_36);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_M goes to 84. The range split at CAP_L and CAP_N keeps it from matching
               	// twice. A CAP_N therefore returns 58.
               	case 39 : 
                   	int LA57_76 = input.LA(1);
                   	 
                   	int index57_76 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_76 == CAP_M) ) { s = 84; }

                   	else if ( (LA57_76 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_76 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_76 == SLASH) ) { s = 63; }

                   	else if ( (LA57_76 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_76 == COMMA || LA57_76 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_76 >= CAP_A && LA57_76 <= CAP_L) || (LA57_76 >= CAP_N && LA57_76 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_76 >= DIG_0 && LA57_76 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_76 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_76 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_76);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_A goes to 98. As in special state 1, the catch-all range begins at CAP_B
               	// because CAP_A has its own branch. Only the target for CAP_A differs from that
               	// case.
               	case 40 : 
                   	int LA57_0 = input.LA(1);
                   	 
                   	int index57_0 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_0 == CAP_A) ) { s = 98; }

                   	else if ( (LA57_0 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_0 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_0 == SLASH) ) { s = 63; }

                   	else if ( (LA57_0 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_0 == COMMA || LA57_0 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_0 >= CAP_B && LA57_0 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_0 >= DIG_0 && LA57_0 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_0 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_0 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_0);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same as the case for special state 14: the 112 to 115 group, and 129 for a
               	// letter whose predicate succeeds. Here EQUALS is tested before the letters.
               	case 41 : 
                   	int LA57_13 = input.LA(1);
                   	 
                   	int index57_13 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_13 == COMMA || LA57_13 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_13 == WHITESPACE) ) { s = 112; }

                   	else if ( (LA57_13 == NEWLINE) ) { s = 113; }

                   	else if ( (LA57_13 == SLASH) ) { s = 114; }

                   	else if ( (LA57_13 == EXCLAMATION) ) { s = 115; }

                   	else if ( (LA57_13 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( ((LA57_13 >= CAP_A && LA57_13 <= LOW_Z)) && (synpred1_ILI())) { s = 129; }
                   	input.Seek(index57_13);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_O goes to 57. The letter, digit and underscore catch-alls are tested before
               	// the separators. An unmatched token, such as end of input, still ends with s at
               	// -1.
               	case 42 : 
                   	int LA57_1 = input.LA(1);
                   	 
                   	int index57_1 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_1 == CAP_O) ) { s = 57; }

                   	else if ( ((LA57_1 >= CAP_A && LA57_1 <= CAP_N) || (LA57_1 >= CAP_P && LA57_1 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_1 >= DIG_0 && LA57_1 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_1 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_1 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_1 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_1 == SLASH) ) { s = 63; }

                   	else if ( (LA57_1 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_1 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( (LA57_1 == COMMA || LA57_1 == SEMICOLON) ) { s = 6; }
                   	input.Seek(index57_1);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_I goes to 107. Compare special state 7, where CAP_I goes to 97, and special
               	// state 44, where it goes to 91.
               	case 43 : 
                   	int LA57_75 = input.LA(1);
                   	 
                   	int index57_75 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_75 == CAP_I) ) { s = 107; }

                   	else if ( (LA57_75 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_75 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_75 == SLASH) ) { s = 63; }

                   	else if ( (LA57_75 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_75 == COMMA || LA57_75 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_75 >= CAP_A && LA57_75 <= CAP_H) || (LA57_75 >= CAP_J && LA57_75 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_75 >= DIG_0 && LA57_75 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_75 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_75 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_75);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_I goes to 91. The range split at CAP_H and CAP_J covers the remaining
               	// letters.
               	case 44 : 
                   	int LA57_12 = input.LA(1);
                   	 
                   	int index57_12 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_12 == CAP_I) ) { s = 91; }

                   	else if ( (LA57_12 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_12 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_12 == SLASH) ) { s = 63; }

                   	else if ( (LA57_12 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_12 == COMMA || LA57_12 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_12 >= CAP_A && LA57_12 <= CAP_H) || (LA57_12 >= CAP_J && LA57_12 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_12 >= DIG_0 && LA57_12 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_12 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_12 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_12);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_P goes to 80. The range split at CAP_O and CAP_Q sends every other letter to
               	// 58.
               	case 45 : 
                   	int LA57_110 = input.LA(1);
                   	 
                   	int index57_110 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_110 == CAP_P) ) { s = 80; }

                   	else if ( (LA57_110 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_110 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_110 == SLASH) ) { s = 63; }

                   	else if ( (LA57_110 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_110 == COMMA || LA57_110 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_110 >= CAP_A && LA57_110 <= CAP_O) || (LA57_110 >= CAP_Q && LA57_110 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_110 >= DIG_0 && LA57_110 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_110 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_110 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_110);
                   	if ( s >= 0 ) return s;
                   	break;
               	// The token type is never tested in this case: the result comes only from the
               	// predicate. If synpred1_ILI() succeeds the result is 21, and otherwise it is 6.
               	// This case therefore always returns a state and never reaches the failure
               	// handling.
               	case 46 : 
                   	int LA57_91 = input.LA(1);
                   	 
                   	int index57_91 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (( synpred1_ILI() )) ) {s = 21;}
                   	else {s = 6;}

                   	// Seek undoes the earlier Rewind, which moved the stream back to the mark, so
                   	// the DFA resumes at the same token.
                   	input.Seek(index57_91);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Only separators and EQUALS have branches here. Any letter, digit or UNDERSCORE
               	// fails, as in the case for special state 20.
               	case 47 : 
                   	int LA57_23 = input.LA(1);
                   	 
                   	int index57_23 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_23 == COMMA || LA57_23 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_23 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_23 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_23 == SLASH) ) { s = 63; }

                   	else if ( (LA57_23 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_23 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_23);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same as special state 22, except the separator tests come before the guarded
               	// letter test. A letter still returns 126 only if synpred1_ILI() succeeds.
               	case 48 : 
                   	int LA57_46 = input.LA(1);
                   	 
                   	int index57_46 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_46 == COMMA || LA57_46 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_46 == WHITESPACE) ) { s = 108; }

                   	else if ( (LA57_46 == NEWLINE) ) { s = 109; }

                   	else if ( (LA57_46 == SLASH) ) { s = 110; }

                   	else if ( (LA57_46 == EXCLAMATION) ) { s = 111; }

                   	else if ( ((LA57_46 >= CAP_A && LA57_46 <= LOW_Z)) && (synpred1_ILI())) { s = 126; }

                   	else if ( (LA57_46 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_46);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Identical in effect to the case for special state 47. COMMA or SEMICOLON returns
               	// 6, and separators return 61 to 64.
               	case 49 : 
                   	int LA57_47 = input.LA(1);
                   	 
                   	int index57_47 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_47 == COMMA || LA57_47 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_47 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_47 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_47 == SLASH) ) { s = 63; }

                   	else if ( (LA57_47 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_47 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_47);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same as special state 48, with the guarded EQUALS and guarded letter tests in
               	// the other order.
               	case 50 : 
                   	int LA57_48 = input.LA(1);
                   	 
                   	int index57_48 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_48 == COMMA || LA57_48 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_48 == WHITESPACE) ) { s = 108; }

                   	else if ( (LA57_48 == NEWLINE) ) { s = 109; }

                   	else if ( (LA57_48 == SLASH) ) { s = 110; }

                   	else if ( (LA57_48 == EXCLAMATION) ) { s = 111; }

                   	else if ( (LA57_48 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( ((LA57_48 >= CAP_A && LA57_48 <= LOW_Z)) && (synpred1_ILI())) { s = 126; }
                   	input.Seek(index57_48);
                   	if ( s >= 0 ) return s;
                   	break;
               	// With both CAP_O and CAP_A singled out, a CAP_O returns 66 and a CAP_A returns
               	// 67. A CAP_B or a CAP_P falls into the catch-all range and returns 58.
               	case 51 : 
                   	int LA57_77 = input.LA(1);
                   	 
                   	int index57_77 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Two single tokens, CAP_O and CAP_A, have their own states here. The catch-all
                   	// range therefore starts at CAP_B and skips CAP_O. Both exclusions must stay in
                   	// step with the two branches above it.
                   	if ( (LA57_77 == CAP_O) ) { s = 66; }

                   	else if ( (LA57_77 == CAP_A) ) { s = 67; }

                   	else if ( ((LA57_77 >= CAP_B && LA57_77 <= CAP_N) || (LA57_77 >= CAP_P && LA57_77 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_77 >= DIG_0 && LA57_77 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_77 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_77 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_77 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_77 == SLASH) ) { s = 63; }

                   	else if ( (LA57_77 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_77 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( (LA57_77 == COMMA || LA57_77 == SEMICOLON) ) { s = 6; }
                   	input.Seek(index57_77);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same targets as special state 35: 153, 154, 155 and 156 for separators, and 103
               	// for a letter that passes the predicate.
               	case 52 : 
                   	int LA57_79 = input.LA(1);
                   	 
                   	int index57_79 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_79 == COMMA || LA57_79 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_79 == WHITESPACE) ) { s = 153; }

                   	else if ( (LA57_79 == NEWLINE) ) { s = 154; }

                   	else if ( (LA57_79 == SLASH) ) { s = 155; }

                   	else if ( (LA57_79 == EXCLAMATION) ) { s = 156; }

                   	else if ( ((LA57_79 >= CAP_A && LA57_79 <= LOW_Z)) && (synpred1_ILI())) { s = 103; }

                   	else if ( (LA57_79 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_79);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_C goes to 101. The lower part of the split range is only CAP_A to CAP_B, so
               	// CAP_A and CAP_B give 58, as does anything from CAP_D upward.
               	case 53 : 
                   	int LA57_80 = input.LA(1);
                   	 
                   	int index57_80 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_80 == CAP_C) ) { s = 101; }

                   	else if ( (LA57_80 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_80 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_80 == SLASH) ) { s = 63; }

                   	else if ( (LA57_80 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_80 == COMMA || LA57_80 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_80 >= CAP_A && LA57_80 <= CAP_B) || (LA57_80 >= CAP_D && LA57_80 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_80 >= DIG_0 && LA57_80 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_80 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_80 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_80);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_P goes to 69, a different target from the one in special state 45. The
               	// catch-all letter, digit and underscore tests come before the separators.
               	case 54 : 
                   	int LA57_111 = input.LA(1);
                   	 
                   	int index57_111 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_111 == CAP_P) ) { s = 69; }

                   	else if ( ((LA57_111 >= CAP_A && LA57_111 <= CAP_O) || (LA57_111 >= CAP_Q && LA57_111 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_111 >= DIG_0 && LA57_111 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_111 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_111 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_111 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_111 == SLASH) ) { s = 63; }

                   	else if ( (LA57_111 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_111 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( (LA57_111 == COMMA || LA57_111 == SEMICOLON) ) { s = 6; }
                   	input.Seek(index57_111);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same as the cases for special states 14 and 41. Separators return 112 to 115,
               	// and a guarded letter returns 129.
               	case 55 : 
                   	int LA57_61 = input.LA(1);
                   	 
                   	int index57_61 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_61 == COMMA || LA57_61 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_61 == WHITESPACE) ) { s = 112; }

                   	else if ( (LA57_61 == NEWLINE) ) { s = 113; }

                   	else if ( (LA57_61 == SLASH) ) { s = 114; }

                   	else if ( (LA57_61 == EXCLAMATION) ) { s = 115; }

                   	else if ( ((LA57_61 >= CAP_A && LA57_61 <= LOW_Z)) && (synpred1_ILI())) { s = 129; }

                   	else if ( (LA57_61 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_61);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_E goes to 86. Compare special state 16, where CAP_E goes to 102.
               	case 56 : 
                   	int LA57_137 = input.LA(1);
                   	 
                   	int index57_137 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_137 == CAP_E) ) { s = 86; }

                   	else if ( (LA57_137 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_137 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_137 == SLASH) ) { s = 63; }

                   	else if ( (LA57_137 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_137 == COMMA || LA57_137 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_137 >= CAP_A && LA57_137 <= CAP_D) || (LA57_137 >= CAP_F && LA57_137 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_137 >= DIG_0 && LA57_137 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_137 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_137 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_137);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_D goes to 77. The split range CAP_A to CAP_C and CAP_E to LOW_Z sends the
               	// other letters to 58.
               	case 57 : 
                   	int LA57_138 = input.LA(1);
                   	 
                   	int index57_138 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_138 == CAP_D) ) { s = 77; }

                   	else if ( (LA57_138 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_138 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_138 == SLASH) ) { s = 63; }

                   	else if ( (LA57_138 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_138 == COMMA || LA57_138 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_138 >= CAP_A && LA57_138 <= CAP_C) || (LA57_138 >= CAP_E && LA57_138 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_138 >= DIG_0 && LA57_138 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_138 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_138 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_138);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same as the case for special state 34. Separators return 137 to 140, and a
               	// letter returns 158 only if the predicate succeeds.
               	case 58 : 
                   	int LA57_118 = input.LA(1);
                   	 
                   	int index57_118 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_118 == COMMA || LA57_118 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_118 == WHITESPACE) ) { s = 137; }

                   	else if ( (LA57_118 == NEWLINE) ) { s = 138; }

                   	else if ( (LA57_118 == SLASH) ) { s = 139; }

                   	else if ( (LA57_118 == EXCLAMATION) ) { s = 140; }

                   	else if ( ((LA57_118 >= CAP_A && LA57_118 <= LOW_Z)) && (synpred1_ILI())) { s = 158; }

                   	else if ( (LA57_118 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_118);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same targets as the case for special state 28, though SLASH is tested after the
               	// guarded letter branch. SLASH still returns 95, because the guarded letter test
               	// only matches letters.
               	case 59 : 
                   	int LA57_49 = input.LA(1);
                   	 
                   	int index57_49 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_49 == COMMA || LA57_49 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_49 == WHITESPACE) ) { s = 93; }

                   	else if ( (LA57_49 == NEWLINE) ) { s = 94; }

                   	else if ( (LA57_49 == EXCLAMATION) ) { s = 96; }

                   	else if ( ((LA57_49 >= CAP_A && LA57_49 <= LOW_Z)) && (synpred1_ILI())) { s = 103; }

                   	else if ( (LA57_49 == SLASH) ) { s = 95; }

                   	else if ( (LA57_49 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_49);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same as special states 34 and 58. Only the order of the guarded tests differs.
               	case 60 : 
                   	int LA57_62 = input.LA(1);
                   	 
                   	int index57_62 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_62 == COMMA || LA57_62 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_62 == WHITESPACE) ) { s = 137; }

                   	else if ( (LA57_62 == NEWLINE) ) { s = 138; }

                   	else if ( (LA57_62 == SLASH) ) { s = 139; }

                   	else if ( (LA57_62 == EXCLAMATION) ) { s = 140; }

                   	else if ( (LA57_62 == EQUALS) && (synpred1_ILI())) { s = 65; }

                   	else if ( ((LA57_62 >= CAP_A && LA57_62 <= LOW_Z)) && (synpred1_ILI())) { s = 158; }
                   	input.Seek(index57_62);
                   	if ( s >= 0 ) return s;
                   	break;
               	// CAP_L goes to 99. The split at CAP_K and CAP_M keeps the letter range from
               	// overlapping this branch.
               	case 61 : 
                   	int LA57_63 = input.LA(1);
                   	 
                   	int index57_63 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_63 == CAP_L) ) { s = 99; }

                   	else if ( (LA57_63 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_63 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_63 == SLASH) ) { s = 63; }

                   	else if ( (LA57_63 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_63 == COMMA || LA57_63 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_63 >= CAP_A && LA57_63 <= CAP_K) || (LA57_63 >= CAP_M && LA57_63 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_63 >= DIG_0 && LA57_63 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_63 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_63 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_63);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same targets as special state 35, with SLASH tested after the guarded letter
               	// branch. It still returns 155.
               	case 62 : 
                   	int LA57_64 = input.LA(1);
                   	 
                   	int index57_64 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_64 == COMMA || LA57_64 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_64 == WHITESPACE) ) { s = 153; }

                   	else if ( (LA57_64 == NEWLINE) ) { s = 154; }

                   	else if ( (LA57_64 == EXCLAMATION) ) { s = 156; }

                   	else if ( ((LA57_64 >= CAP_A && LA57_64 <= LOW_Z)) && (synpred1_ILI())) { s = 103; }

                   	else if ( (LA57_64 == SLASH) ) { s = 155; }

                   	else if ( (LA57_64 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_64);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same routing as special states 34, 58 and 60. A digit or UNDERSCORE fails,
               	// because neither has a branch in this case.
               	case 63 : 
                   	int LA57_65 = input.LA(1);
                   	 
                   	int index57_65 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_65 == COMMA || LA57_65 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_65 == WHITESPACE) ) { s = 137; }

                   	else if ( (LA57_65 == NEWLINE) ) { s = 138; }

                   	else if ( (LA57_65 == SLASH) ) { s = 139; }

                   	else if ( (LA57_65 == EXCLAMATION) ) { s = 140; }

                   	else if ( ((LA57_65 >= CAP_A && LA57_65 <= LOW_Z)) && (synpred1_ILI())) { s = 158; }

                   	else if ( (LA57_65 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_65);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Letters go to 58 unguarded, while the separators use the group 166 to 169.
               	// Special states 6, 10 and 12 also route separators there, but in those cases only
               	// CAP_T can continue among the letters.
               	case 64 : 
                   	int LA57_171 = input.LA(1);
                   	 
                   	int index57_171 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_171 == WHITESPACE) ) { s = 166; }

                   	else if ( (LA57_171 == NEWLINE) ) { s = 167; }

                   	else if ( (LA57_171 == SLASH) ) { s = 168; }

                   	else if ( (LA57_171 == EXCLAMATION) ) { s = 169; }

                   	else if ( (LA57_171 == COMMA || LA57_171 == SEMICOLON) ) { s = 6; }

                   	else if ( ((LA57_171 >= CAP_A && LA57_171 <= LOW_Z)) ) { s = 58; }

                   	else if ( ((LA57_171 >= DIG_0 && LA57_171 <= DIG_9)) ) { s = 59; }

                   	else if ( (LA57_171 == UNDERSCORE) ) { s = 60; }

                   	else if ( (LA57_171 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_171);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same as the cases for special states 22, 48 and 50. A letter returns 126 only if
               	// it passes the predicate, and separators return 108 to 111.
               	case 65 : 
                   	int LA57_40 = input.LA(1);
                   	 
                   	int index57_40 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( ((LA57_40 >= CAP_A && LA57_40 <= LOW_Z)) && (synpred1_ILI())) { s = 126; }

                   	else if ( (LA57_40 == WHITESPACE) ) { s = 108; }

                   	else if ( (LA57_40 == NEWLINE) ) { s = 109; }

                   	else if ( (LA57_40 == SLASH) ) { s = 110; }

                   	else if ( (LA57_40 == EXCLAMATION) ) { s = 111; }

                   	else if ( (LA57_40 == COMMA || LA57_40 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_40 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_40);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same as special states 14, 41 and 55: 112 to 115 for separators, and 129 for a
               	// guarded letter.
               	case 66 : 
                   	int LA57_41 = input.LA(1);
                   	 
                   	int index57_41 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_41 == COMMA || LA57_41 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_41 == WHITESPACE) ) { s = 112; }

                   	else if ( (LA57_41 == NEWLINE) ) { s = 113; }

                   	else if ( (LA57_41 == SLASH) ) { s = 114; }

                   	else if ( (LA57_41 == EXCLAMATION) ) { s = 115; }

                   	else if ( ((LA57_41 >= CAP_A && LA57_41 <= LOW_Z)) && (synpred1_ILI())) { s = 129; }

                   	else if ( (LA57_41 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_41);
                   	if ( s >= 0 ) return s;
                   	break;
               	// This case routes differently from all the others. Every token type numbered from
               	// CAP_A through DIG_9, and also COMMA and UNDERSCORE, returns 6. SEMICOLON returns
               	// 20 unless it already satisfied that earlier test, since the first match wins.
               	// End of input returns 21 only if synpred1_ILI() succeeds. Separators go to 16 to
               	// 19.
               	case 67 : 
                   	int LA57_108 = input.LA(1);
                   	 
                   	int index57_108 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	// Worked example: NEWLINE returns 17, UNDERSCORE returns 6, and end of input
                   	// with a failing predicate leaves s at -1. An EQUALS is not among the tests
                   	// shown in this case, so it ends in failure unless its value falls inside the
                   	// CAP_A to DIG_9 range.
                   	if ( (LA57_108 == WHITESPACE) ) { s = 16; }

                   	else if ( (LA57_108 == NEWLINE) ) { s = 17; }

                   	else if ( (LA57_108 == SLASH) ) { s = 18; }

                   	else if ( (LA57_108 == EXCLAMATION) ) { s = 19; }

                   	else if ( ((LA57_108 >= CAP_A && LA57_108 <= DIG_9) || LA57_108 == COMMA || LA57_108 == UNDERSCORE) ) { s = 6; }

                   	else if ( (LA57_108 == SEMICOLON) ) { s = 20; }

                   	else if ( (LA57_108 == -1) && (synpred1_ILI())) { s = 21; }
                   	input.Seek(index57_108);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same targets as special state 5, with the guarded letter test first. A letter
               	// whose predicate fails does not match any later branch, because those branches
               	// test other token types.
               	case 68 : 
                   	int LA57_39 = input.LA(1);
                   	 
                   	int index57_39 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( ((LA57_39 >= CAP_A && LA57_39 <= LOW_Z)) && (synpred1_ILI())) { s = 103; }

                   	else if ( (LA57_39 == WHITESPACE) ) { s = 187; }

                   	else if ( (LA57_39 == NEWLINE) ) { s = 188; }

                   	else if ( (LA57_39 == SLASH) ) { s = 155; }

                   	else if ( (LA57_39 == EXCLAMATION) ) { s = 189; }

                   	else if ( (LA57_39 == COMMA || LA57_39 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_39 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_39);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Identical to special states 20, 47 and 49. Only separators and a
               	// predicate-approved EQUALS can continue.
               	case 69 : 
                   	int LA57_81 = input.LA(1);
                   	 
                   	int index57_81 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_81 == COMMA || LA57_81 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_81 == WHITESPACE) ) { s = 61; }

                   	else if ( (LA57_81 == NEWLINE) ) { s = 62; }

                   	else if ( (LA57_81 == SLASH) ) { s = 63; }

                   	else if ( (LA57_81 == EXCLAMATION) ) { s = 64; }

                   	else if ( (LA57_81 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_81);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same token sets as special states 6, 10 and 12, with CAP_T tested first. A CAP_T
               	// returns 178 only if synpred1_ILI() succeeds. Otherwise it matches nothing else
               	// and fails.
               	case 70 : 
                   	int LA57_69 = input.LA(1);
                   	 
                   	int index57_69 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_69 == CAP_T) && (synpred1_ILI())) { s = 178; }

                   	else if ( (LA57_69 == WHITESPACE) ) { s = 166; }

                   	else if ( (LA57_69 == NEWLINE) ) { s = 167; }

                   	else if ( (LA57_69 == SLASH) ) { s = 168; }

                   	else if ( (LA57_69 == EXCLAMATION) ) { s = 169; }

                   	else if ( (LA57_69 == COMMA || LA57_69 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_69 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_69);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Same as special states 21, 24 and 29: the 116 to 119 group for separators, and
               	// 132 for a letter that passes the predicate.
               	case 71 : 
                   	int LA57_87 = input.LA(1);
                   	 
                   	int index57_87 = input.Index;
                   	input.Rewind();
                   	s = -1;
                   	if ( (LA57_87 == COMMA || LA57_87 == SEMICOLON) ) { s = 6; }

                   	else if ( (LA57_87 == WHITESPACE) ) { s = 116; }

                   	else if ( (LA57_87 == NEWLINE) ) { s = 117; }

                   	else if ( (LA57_87 == SLASH) ) { s = 118; }

                   	else if ( (LA57_87 == EXCLAMATION) ) { s = 119; }

                   	else if ( ((LA57_87 >= CAP_A && LA57_87 <= LOW_Z)) && (synpred1_ILI())) { s = 132; }

                   	else if ( (LA57_87 == EQUALS) && (synpred1_ILI())) { s = 65; }
                   	input.Seek(index57_87);
                   	if ( s >= 0 ) return s;
                   	break;
           	}
			// Reached when no case matched s, or when the case left s at -1. While backtracking is
			// in progress, state.backtracking is above zero. In that situation nothing is thrown:
			// state.failed tells the enclosing speculative parse to give up, and -1 goes back to
			// the DFA.
			if (state.backtracking > 0) {state.failed = true; return -1;}
			// Outside backtracking, the exception carries the DFA's description and decision
			// number 57. It also carries the saved original state _s rather than the -1 now held
			// in s, and the token stream, which gives the error its position.
			NoViableAltException nvae57 =
				new NoViableAltException(dfa.Description, 57, _s, input);
			// dfa.Error is given the exception first, so the DFA can report it. The throw then
			// passes it up through the prediction call, so this path never returns a state.
			dfa.Error(nvae57);
			throw nvae57;
	}
}
}
