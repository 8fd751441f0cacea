/*
 * Resolves the predicated states of prediction decision 72 in ILIParser. Given a special-state
 * index, it reads the next token type and remembers the stream position. It then rewinds to the
 * stream's latest mark, so that the syntactic predicate synpred3_ILI runs from there. It picks the
 * next state from the token type and, where needed, the predicate's result, then seeks back to the
 * remembered position and returns that state to the DFA passed in. When nothing fits, it either
 * flags failure on the parser's shared backtracking state or reports and throws
 * NoViableAltException.
 */
namespace BELDERIX.IM.CH.InterlisImport.ILI {
    using System;
    using Antlr.Runtime;
    
    public partial class ILIParser : Parser {
        /// <summary>
        /// Receives the DFA that owns decision 72, a special-state index s (cases 0 through 109 are
        /// handled) and the stream being predicted. Every case has the same shape: read LA(1), note
        /// the index, rewind, clear s to -1, test branches in order, seek back, and return s if a
        /// branch set it. Because the stream is put back at the noted index before any return, the
        /// caller sees the lookahead position unchanged whichever branch wins. A negative s drops
        /// to the failure tail after the switch.
        /// </summary>
        protected internal int DFA72_SpecialStateTransition(DFA dfa, int s, IIntStream _input) {
    			// The parameter is typed IIntStream, so it is cast to reach token-level calls. A
    			// stream that is not an ITokenStream makes this cast throw InvalidCastException
    			// before any case runs.
    			ITokenStream input = (ITokenStream)_input;
    		// Keeps the incoming special-state index, because s is overwritten with -1 and then
    		// with a target inside each case. The failure tail reports _s, so the exception names
    		// the state being resolved rather than -1.
    		int _s = s;
            // Dispatches on the special-state index. A value outside 0 through 109 matches no
            // case, skips the switch entirely and goes straight to the failure tail with the
            // stream untouched.
            switch ( s )
            {
                   	// Tests SEMICOLON, WHITESPACE, NEWLINE, EXCLAMATION and SLASH plainly, and
                   	// OPEN_BRACK only under the predicate. Because && short-circuits, synpred3_ILI
                   	// runs only when LA(1) really is OPEN_BRACK, so every other token is decided
                   	// without a trial parse. Cases 97 and 101 test the same tokens and reach the
                   	// same states, so a change to this mapping usually concerns all three.
                   	case 0 : 
                        // LA(1) is read before the rewind, so the branches test the token at the
                        // position the DFA has reached, not the token at the marked position.
                        int LA72_277 = input.LA(1);
                         
                        // Saves the current position. The Seek at the end of the case returns here
                        // after the rewind and any predicate run, so the DFA continues from
                        // exactly this token.
                        int index72_277 = input.Index;
                        // Rewind with no argument moves the stream back to its most recent mark.
                        // The predicate below is therefore evaluated from that marked position
                        // rather than from the lookahead token just read.
                        input.Rewind();
                        // Starting from -1 means that if no branch matches, or the only matching
                        // branch has a failing predicate, the case ends with a negative s and
                        // falls to the failure tail.
                        s = -1;
                        // SEMICOLON leads to state 17, a target shared by many cases of this
                        // switch. The order of the plain equality tests does not affect results,
                        // because each compares against a different token type and only one can
                        // hold.
                        if ( (LA72_277 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_277 == WHITESPACE) ) { s = 333; }

                        else if ( (LA72_277 == NEWLINE) ) { s = 334; }

                        else if ( (LA72_277 == EXCLAMATION) ) { s = 335; }

                        else if ( (LA72_277 == OPEN_BRACK) && (synpred3_ILI())) { s = 337; }

                        else if ( (LA72_277 == SLASH) ) { s = 336; }
                         
                        // Seek undoes both the rewind and any positions the predicate moved
                        // through, restoring the index saved above before the result leaves the
                        // method.
                        input.Seek(index72_277);
                        // A non-negative s is a chosen next state and is returned at once.
                        // Example: LA(1) is NEWLINE, so s becomes 334 and the method returns 334
                        // with the stream back at the saved index.
                        if ( s >= 0 ) return s;
                        // Reached only with s still -1, for instance when LA(1) is OPEN_BRACK but
                        // synpred3_ILI fails, or when the token is none of the six tested. The
                        // break leaves the switch for the failure tail.
                        break;
                   	// Same tokens as case 0, with WHITESPACE, NEWLINE, EXCLAMATION and SLASH
                   	// mapped to 317, 318, 319 and 320, and a predicated OPEN_BRACK mapped to 321.
                   	// Cases 98 and 102 repeat this mapping exactly. Example: LA(1) is EXCLAMATION,
                   	// the fourth test sets 319, and 319 is returned after the seek.
                   	case 1 : 
                        int LA72_237 = input.LA(1);
                         
                        int index72_237 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_237 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_237 == WHITESPACE) ) { s = 317; }

                        else if ( (LA72_237 == NEWLINE) ) { s = 318; }

                        else if ( (LA72_237 == EXCLAMATION) ) { s = 319; }

                        else if ( (LA72_237 == OPEN_BRACK) && (synpred3_ILI())) { s = 321; }

                        else if ( (LA72_237 == SLASH) ) { s = 320; }
                         
                        input.Seek(index72_237);
                        if ( s >= 0 ) return s;
                        break;
                   	// Routes WHITESPACE to 233, NEWLINE to 234, EXCLAMATION to 235 and SLASH to
                   	// 236 without a predicate. OPEN_BRACK reaches 237 only when synpred3_ILI
                   	// succeeds. Cases 99 and 103 hold the same mapping in a different branch
                   	// order. That changes no result, since every test here is for one distinct
                   	// token type.
                   	case 2 : 
                        int LA72_188 = input.LA(1);
                         
                        int index72_188 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_188 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_188 == WHITESPACE) ) { s = 233; }

                        else if ( (LA72_188 == NEWLINE) ) { s = 234; }

                        else if ( (LA72_188 == EXCLAMATION) ) { s = 235; }

                        else if ( (LA72_188 == OPEN_BRACK) && (synpred3_ILI())) { s = 237; }

                        else if ( (LA72_188 == SLASH) ) { s = 236; }
                         
                        input.Seek(index72_188);
                        if ( s >= 0 ) return s;
                        break;
                   	// Adds numeric lookahead: PLUS, MINUS and any token from DIG_0 to DIG_9 each
                   	// need synpred3_ILI and lead to 152, 153 and 154. The separators go to 116
                   	// through 119 with no predicate. Cases 42 and 44 share these targets. Example:
                   	// LA(1) is a digit token and the predicate fails. No unconditional branch
                   	// accepts digits, so s stays -1 and the failure tail runs.
                   	case 3 : 
                        // The digit test is a numeric range over token type constants. It accepts
                        // any type numbered from DIG_0 to DIG_9 inclusive, so it relies on those
                        // constants being consecutive.
                        int LA72_63 = input.LA(1);
                         
                        int index72_63 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_63 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_63 == WHITESPACE) ) { s = 116; }

                        else if ( (LA72_63 == NEWLINE) ) { s = 117; }

                        else if ( (LA72_63 == EXCLAMATION) ) { s = 119; }

                        else if ( (LA72_63 == PLUS) && (synpred3_ILI())) { s = 152; }

                        else if ( (LA72_63 == MINUS) && (synpred3_ILI())) { s = 153; }

                        else if ( ((LA72_63 >= DIG_0 && LA72_63 <= DIG_9)) && (synpred3_ILI())) { s = 154; }

                        else if ( (LA72_63 == SLASH) ) { s = 118; }
                         
                        input.Seek(index72_63);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same target set as case 6 and case 41: 120, 121, 123 and 122 for WHITESPACE,
                   	// NEWLINE, EXCLAMATION and SLASH, and 157, 158, 159 under the predicate for
                   	// PLUS, MINUS and digits. Example: LA(1) is PLUS and synpred3_ILI holds,
                   	// giving 157.
                   	case 4 : 
                        int LA72_64 = input.LA(1);
                         
                        int index72_64 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_64 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_64 == WHITESPACE) ) { s = 120; }

                        else if ( (LA72_64 == NEWLINE) ) { s = 121; }

                        else if ( (LA72_64 == EXCLAMATION) ) { s = 123; }

                        else if ( (LA72_64 == PLUS) && (synpred3_ILI())) { s = 157; }

                        else if ( (LA72_64 == MINUS) && (synpred3_ILI())) { s = 158; }

                        else if ( ((LA72_64 >= DIG_0 && LA72_64 <= DIG_9)) && (synpred3_ILI())) { s = 159; }

                        else if ( (LA72_64 == SLASH) ) { s = 122; }
                         
                        input.Seek(index72_64);
                        if ( s >= 0 ) return s;
                        break;
                   	// Decided by the predicate alone, since no branch compares the token read into
                   	// LA72_116. If synpred3_ILI succeeds the result is 276; otherwise the else if
                   	// (true) branch gives 17. This case cannot leave s at -1. Cases 20 and 86 have
                   	// the same two-way shape.
                   	case 5 : 
                        int LA72_116 = input.LA(1);
                         
                        int index72_116 = input.Index;
                        // The rewind matters most here, because the whole outcome depends on
                        // synpred3_ILI evaluated from the marked position.
                        input.Rewind();
                        s = -1;
                        if ( (synpred3_ILI()) ) { s = 276; }

                        else if ( (true) ) { s = 17; }
                         
                        input.Seek(index72_116);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same targets as cases 4 and 41, except that SLASH is tested before the
                   	// predicated signed and numeric tokens. Since SLASH is unconditional and
                   	// distinct from those types, the reorder changes nothing. Example: LA(1) is
                   	// SLASH, giving 122 without calling synpred3_ILI.
                   	case 6 : 
                        int LA72_181 = input.LA(1);
                         
                        int index72_181 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_181 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_181 == WHITESPACE) ) { s = 120; }

                        else if ( (LA72_181 == NEWLINE) ) { s = 121; }

                        else if ( (LA72_181 == EXCLAMATION) ) { s = 123; }

                        else if ( (LA72_181 == SLASH) ) { s = 122; }

                        else if ( (LA72_181 == PLUS) && (synpred3_ILI())) { s = 157; }

                        else if ( (LA72_181 == MINUS) && (synpred3_ILI())) { s = 158; }

                        else if ( ((LA72_181 >= DIG_0 && LA72_181 <= DIG_9)) && (synpred3_ILI())) { s = 159; }
                         
                        input.Seek(index72_181);
                        if ( s >= 0 ) return s;
                        break;
                   	// Dispatches on a wide set of single-letter tokens. CAP_A, CAP_C, CAP_D,
                   	// CAP_G, CAP_H, CAP_P, CAP_R, CAP_S, CAP_T and CAP_V each have their own
                   	// state, and the separators go to 1 through 4. OPEN_SQ_BRACK and OPEN_BRACK
                   	// need the predicate and lead to 9 and 11. Cases 39, 59, 75 and 94 share this
                   	// map.
                   	case 7 : 
                        // The last branch uses ranges over token type constants: CAP_B to CAP_F,
                        // CAP_I to CAP_O and CAP_W to LOW_Z, plus CAP_Q and CAP_U. These cover
                        // whatever types are numbered between those ends. Example: CAP_E has no
                        // branch of its own and lands in the first range, giving 17.
                        int LA72_7 = input.LA(1);
                         
                        int index72_7 = input.Index;
                        input.Rewind();
                        s = -1;
                        // CAP_D lies inside the CAP_B to CAP_F range too, yet yields 6, because
                        // the else-if chain stops at the first true test and this test comes
                        // earlier. Letters G, H, P, R, S, T and V fall outside every range.
                        if ( (LA72_7 == CAP_D) ) { s = 6; }

                        else if ( (LA72_7 == WHITESPACE) ) { s = 1; }

                        else if ( (LA72_7 == NEWLINE) ) { s = 2; }

                        else if ( (LA72_7 == SLASH) ) { s = 3; }

                        else if ( (LA72_7 == EXCLAMATION) ) { s = 4; }

                        else if ( (LA72_7 == CAP_T) ) { s = 10; }

                        else if ( (LA72_7 == CAP_V) ) { s = 13; }

                        else if ( (LA72_7 == CAP_S) ) { s = 15; }

                        else if ( (LA72_7 == CAP_A) ) { s = 16; }

                        else if ( (LA72_7 == CAP_P) ) { s = 14; }

                        else if ( (LA72_7 == CAP_C) ) { s = 5; }

                        else if ( (LA72_7 == OPEN_BRACK) && (synpred3_ILI())) { s = 11; }

                        else if ( (LA72_7 == CAP_H) ) { s = 12; }

                        else if ( (LA72_7 == OPEN_SQ_BRACK) && (synpred3_ILI())) { s = 9; }

                        else if ( (LA72_7 == CAP_R) ) { s = 7; }

                        else if ( (LA72_7 == CAP_G) ) { s = 8; }

                        else if ( ((LA72_7 >= CAP_B && LA72_7 <= CAP_F) || (LA72_7 >= CAP_I && LA72_7 <= CAP_O) || LA72_7 == CAP_Q || LA72_7 == CAP_U || (LA72_7 >= CAP_W && LA72_7 <= LOW_Z)) ) { s = 17; }
                         
                        input.Seek(index72_7);
                        if ( s >= 0 ) return s;
                        break;
                   	// Numeric and signed tokens come first, each needing synpred3_ILI and leading
                   	// to 90, 91 and 92. Unlike cases 19, 21 and 88, SLASH is predicated here
                   	// (198), so a SLASH with a failing predicate ends with -1. Cases 13, 37 and 61
                   	// reach the same states.
                   	case 8 : 
                        int LA72_90 = input.LA(1);
                         
                        int index72_90 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_90 == PLUS) && (synpred3_ILI())) { s = 90; }

                        else if ( (LA72_90 == MINUS) && (synpred3_ILI())) { s = 91; }

                        else if ( ((LA72_90 >= DIG_0 && LA72_90 <= DIG_9)) && (synpred3_ILI())) { s = 92; }

                        else if ( (LA72_90 == WHITESPACE) ) { s = 195; }

                        else if ( (LA72_90 == NEWLINE) ) { s = 196; }

                        else if ( (LA72_90 == SLASH) && (synpred3_ILI())) { s = 198; }

                        else if ( (LA72_90 == EXCLAMATION) ) { s = 197; }

                        else if ( (LA72_90 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_90);
                        if ( s >= 0 ) return s;
                        break;
                   	// WHITESPACE, NEWLINE and EXCLAMATION go to 301, 302 and 304. PLUS, MINUS and
                   	// digits go to 203, 204 and 205 under the predicate, and SLASH goes to 303
                   	// under it as well. Among the remaining tokens only SEMICOLON reaches 17.
                   	// Cases 40, 43 and 69 map the same way.
                   	case 9 : 
                        int LA72_95 = input.LA(1);
                         
                        int index72_95 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_95 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_95 == WHITESPACE) ) { s = 301; }

                        else if ( (LA72_95 == NEWLINE) ) { s = 302; }

                        else if ( (LA72_95 == EXCLAMATION) ) { s = 304; }

                        else if ( (LA72_95 == PLUS) && (synpred3_ILI())) { s = 203; }

                        else if ( (LA72_95 == MINUS) && (synpred3_ILI())) { s = 204; }

                        else if ( ((LA72_95 >= DIG_0 && LA72_95 <= DIG_9)) && (synpred3_ILI())) { s = 205; }

                        else if ( (LA72_95 == SLASH) && (synpred3_ILI())) { s = 303; }
                         
                        input.Seek(index72_95);
                        if ( s >= 0 ) return s;
                        break;
                   	// Replaces the single SEMICOLON test with a broad branch: any type from CAP_A
                   	// through DIG_9, plus SEMICOLON and UNDERSCORE, yields 17. That branch
                   	// precedes the predicated OPEN_BRACK test, so a token caught by the range
                   	// never causes synpred3_ILI to run. The separator and bracket targets match
                   	// case 0.
                   	case 10 : 
                        int LA72_135 = input.LA(1);
                         
                        int index72_135 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_135 == WHITESPACE) ) { s = 333; }

                        else if ( (LA72_135 == NEWLINE) ) { s = 334; }

                        else if ( (LA72_135 == EXCLAMATION) ) { s = 335; }

                        else if ( (LA72_135 == SLASH) ) { s = 336; }

                        else if ( ((LA72_135 >= CAP_A && LA72_135 <= DIG_9) || LA72_135 == SEMICOLON || LA72_135 == UNDERSCORE) ) { s = 17; }

                        else if ( (LA72_135 == OPEN_BRACK) && (synpred3_ILI())) { s = 337; }
                         
                        input.Seek(index72_135);
                        if ( s >= 0 ) return s;
                        break;
                   	// Range variant of case 1. The separators lead to 317 through 320, OPEN_BRACK
                   	// leads to 321 under the predicate, and the CAP_A to DIG_9 span with SEMICOLON
                   	// and UNDERSCORE leads to 17. Example: LA(1) is UNDERSCORE, no earlier test
                   	// matches, and the range branch sets 17.
                   	case 11 : 
                        int LA72_109 = input.LA(1);
                         
                        int index72_109 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_109 == WHITESPACE) ) { s = 317; }

                        else if ( (LA72_109 == NEWLINE) ) { s = 318; }

                        else if ( (LA72_109 == EXCLAMATION) ) { s = 319; }

                        else if ( (LA72_109 == SLASH) ) { s = 320; }

                        else if ( ((LA72_109 >= CAP_A && LA72_109 <= DIG_9) || LA72_109 == SEMICOLON || LA72_109 == UNDERSCORE) ) { s = 17; }

                        else if ( (LA72_109 == OPEN_BRACK) && (synpred3_ILI())) { s = 321; }
                         
                        input.Seek(index72_109);
                        if ( s >= 0 ) return s;
                        break;
                   	// Range variant of case 2, with the separators at 233 through 236 and the
                   	// predicated OPEN_BRACK at 237. Any token matched by none of these, or an
                   	// OPEN_BRACK whose predicate fails, leaves s at -1.
                   	case 12 : 
                        int LA72_211 = input.LA(1);
                         
                        int index72_211 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_211 == WHITESPACE) ) { s = 233; }

                        else if ( (LA72_211 == NEWLINE) ) { s = 234; }

                        else if ( (LA72_211 == EXCLAMATION) ) { s = 235; }

                        else if ( (LA72_211 == SLASH) ) { s = 236; }

                        else if ( ((LA72_211 >= CAP_A && LA72_211 <= DIG_9) || LA72_211 == SEMICOLON || LA72_211 == UNDERSCORE) ) { s = 17; }

                        else if ( (LA72_211 == OPEN_BRACK) && (synpred3_ILI())) { s = 237; }
                         
                        input.Seek(index72_211);
                        if ( s >= 0 ) return s;
                        break;
                   	// Identical tests, order and targets to case 8. Only the lookahead variable
                   	// and saved index differ. Example: LA(1) is MINUS and synpred3_ILI holds,
                   	// giving 91.
                   	case 13 : 
                        int LA72_225 = input.LA(1);
                         
                        int index72_225 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_225 == PLUS) && (synpred3_ILI())) { s = 90; }

                        else if ( (LA72_225 == MINUS) && (synpred3_ILI())) { s = 91; }

                        else if ( ((LA72_225 >= DIG_0 && LA72_225 <= DIG_9)) && (synpred3_ILI())) { s = 92; }

                        else if ( (LA72_225 == WHITESPACE) ) { s = 195; }

                        else if ( (LA72_225 == NEWLINE) ) { s = 196; }

                        else if ( (LA72_225 == SLASH) && (synpred3_ILI())) { s = 198; }

                        else if ( (LA72_225 == EXCLAMATION) ) { s = 197; }

                        else if ( (LA72_225 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_225);
                        if ( s >= 0 ) return s;
                        break;
                   	// Maps the separators to 250, 251 and 252. PLUS, MINUS and digit tokens go to
                   	// 134, 135 and 136 only under the predicate, and SLASH goes to 253 under it
                   	// too. Cases 36, 38 and 70 use these same targets.
                   	case 14 : 
                        int LA72_133 = input.LA(1);
                         
                        int index72_133 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_133 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_133 == WHITESPACE) ) { s = 250; }

                        else if ( (LA72_133 == NEWLINE) ) { s = 251; }

                        else if ( (LA72_133 == EXCLAMATION) ) { s = 252; }

                        else if ( (LA72_133 == PLUS) && (synpred3_ILI())) { s = 134; }

                        else if ( (LA72_133 == MINUS) && (synpred3_ILI())) { s = 135; }

                        else if ( ((LA72_133 >= DIG_0 && LA72_133 <= DIG_9)) && (synpred3_ILI())) { s = 136; }

                        else if ( (LA72_133 == SLASH) && (synpred3_ILI())) { s = 253; }
                         
                        input.Seek(index72_133);
                        if ( s >= 0 ) return s;
                        break;
                   	// The separators lead to 373, 374 and 375, OPEN_BRACK leads to 337 and SLASH
                   	// leads to 376; the last two both need synpred3_ILI. Cases 23, 49 and 64 match
                   	// it. Compared with case 0, SLASH is predicated here while OPEN_BRACK shares
                   	// 337.
                   	case 15 : 
                        int LA72_375 = input.LA(1);
                         
                        int index72_375 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_375 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_375 == WHITESPACE) ) { s = 373; }

                        else if ( (LA72_375 == NEWLINE) ) { s = 374; }

                        else if ( (LA72_375 == EXCLAMATION) ) { s = 375; }

                        else if ( (LA72_375 == OPEN_BRACK) && (synpred3_ILI())) { s = 337; }

                        else if ( (LA72_375 == SLASH) && (synpred3_ILI())) { s = 376; }
                         
                        input.Seek(index72_375);
                        if ( s >= 0 ) return s;
                        break;
                   	// WHITESPACE goes to 369, NEWLINE to 370 and EXCLAMATION to 372. OPEN_BRACK
                   	// goes to 321 and SLASH to 371, both under the predicate. Cases 24, 50 and 65
                   	// share this. OPEN_BRACK reaches the same 321 as in case 1, though the
                   	// separators lead elsewhere.
                   	case 16 : 
                        int LA72_343 = input.LA(1);
                         
                        int index72_343 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_343 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_343 == WHITESPACE) ) { s = 369; }

                        else if ( (LA72_343 == NEWLINE) ) { s = 370; }

                        else if ( (LA72_343 == EXCLAMATION) ) { s = 372; }

                        else if ( (LA72_343 == OPEN_BRACK) && (synpred3_ILI())) { s = 321; }

                        else if ( (LA72_343 == SLASH) && (synpred3_ILI())) { s = 371; }
                         
                        input.Seek(index72_343);
                        if ( s >= 0 ) return s;
                        break;
                   	// Tests the predicated OPEN_BRACK first (237), then WHITESPACE 341, NEWLINE
                   	// 342, predicated SLASH 344, EXCLAMATION 343 and SEMICOLON 17. Cases 25, 51
                   	// and 66 hold this mapping. Putting a predicated test first costs nothing for
                   	// other tokens, since && checks the type before calling synpred3_ILI.
                   	case 17 : 
                        int LA72_295 = input.LA(1);
                         
                        int index72_295 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_295 == OPEN_BRACK) && (synpred3_ILI())) { s = 237; }

                        else if ( (LA72_295 == WHITESPACE) ) { s = 341; }

                        else if ( (LA72_295 == NEWLINE) ) { s = 342; }

                        else if ( (LA72_295 == SLASH) && (synpred3_ILI())) { s = 344; }

                        else if ( (LA72_295 == EXCLAMATION) ) { s = 343; }

                        else if ( (LA72_295 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_295);
                        if ( s >= 0 ) return s;
                        break;
                   	// The separators go to 305, 306 and 307. PLUS, MINUS and digits go to 208, 209
                   	// and 210 under the predicate, and SLASH goes to 308 under it as well. Cases
                   	// 30, 31 and 46 reach the same states. Example: LA(1) is SLASH and the
                   	// predicate fails, so s remains -1.
                   	case 18 : 
                        int LA72_91 = input.LA(1);
                         
                        int index72_91 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_91 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_91 == WHITESPACE) ) { s = 305; }

                        else if ( (LA72_91 == NEWLINE) ) { s = 306; }

                        else if ( (LA72_91 == EXCLAMATION) ) { s = 307; }

                        else if ( (LA72_91 == PLUS) && (synpred3_ILI())) { s = 208; }

                        else if ( (LA72_91 == MINUS) && (synpred3_ILI())) { s = 209; }

                        else if ( ((LA72_91 >= DIG_0 && LA72_91 <= DIG_9)) && (synpred3_ILI())) { s = 210; }

                        else if ( (LA72_91 == SLASH) && (synpred3_ILI())) { s = 308; }
                         
                        input.Seek(index72_91);
                        if ( s >= 0 ) return s;
                        break;
                   	// Predicated PLUS, MINUS and digits lead to 90, 91 and 92, as in case 8. Here,
                   	// though, WHITESPACE, NEWLINE, EXCLAMATION and SLASH go to 63, 64, 66 and 65
                   	// with no predicate. Cases 21 and 88 match this mapping.
                   	case 19 : 
                        int LA72_100 = input.LA(1);
                         
                        int index72_100 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_100 == PLUS) && (synpred3_ILI())) { s = 90; }

                        else if ( (LA72_100 == MINUS) && (synpred3_ILI())) { s = 91; }

                        else if ( ((LA72_100 >= DIG_0 && LA72_100 <= DIG_9)) && (synpred3_ILI())) { s = 92; }

                        else if ( (LA72_100 == WHITESPACE) ) { s = 63; }

                        else if ( (LA72_100 == NEWLINE) ) { s = 64; }

                        else if ( (LA72_100 == EXCLAMATION) ) { s = 66; }

                        else if ( (LA72_100 == SLASH) ) { s = 65; }

                        else if ( (LA72_100 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_100);
                        if ( s >= 0 ) return s;
                        break;
                   	// A predicate-only choice like case 5, with the same outcomes: 276 when
                   	// synpred3_ILI succeeds and 17 otherwise. The token type is not tested, so any
                   	// lookahead gets one of these two states.
                   	case 20 : 
                        int LA72_120 = input.LA(1);
                         
                        int index72_120 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (synpred3_ILI()) ) { s = 276; }

                        else if ( (true) ) { s = 17; }
                         
                        input.Seek(index72_120);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same map as case 19, except that SLASH is tested before EXCLAMATION, which
                   	// changes no result. Example: LA(1) is SEMICOLON, every earlier test fails,
                   	// and the last branch gives 17.
                   	case 21 : 
                        int LA72_104 = input.LA(1);
                         
                        int index72_104 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_104 == PLUS) && (synpred3_ILI())) { s = 90; }

                        else if ( (LA72_104 == MINUS) && (synpred3_ILI())) { s = 91; }

                        else if ( ((LA72_104 >= DIG_0 && LA72_104 <= DIG_9)) && (synpred3_ILI())) { s = 92; }

                        else if ( (LA72_104 == WHITESPACE) ) { s = 63; }

                        else if ( (LA72_104 == NEWLINE) ) { s = 64; }

                        else if ( (LA72_104 == SLASH) ) { s = 65; }

                        else if ( (LA72_104 == EXCLAMATION) ) { s = 66; }

                        else if ( (LA72_104 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_104);
                        if ( s >= 0 ) return s;
                        break;
                   	// The separators go to 199, 200 and 201. PLUS, MINUS and digits go to 95, 96
                   	// and 97 under the predicate, and SLASH goes to 202 under it. Cases 26, 32 and
                   	// 48 share this mapping.
                   	case 22 : 
                        int LA72_96 = input.LA(1);
                         
                        int index72_96 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_96 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_96 == WHITESPACE) ) { s = 199; }

                        else if ( (LA72_96 == NEWLINE) ) { s = 200; }

                        else if ( (LA72_96 == EXCLAMATION) ) { s = 201; }

                        else if ( (LA72_96 == PLUS) && (synpred3_ILI())) { s = 95; }

                        else if ( (LA72_96 == MINUS) && (synpred3_ILI())) { s = 96; }

                        else if ( ((LA72_96 >= DIG_0 && LA72_96 <= DIG_9)) && (synpred3_ILI())) { s = 97; }

                        else if ( (LA72_96 == SLASH) && (synpred3_ILI())) { s = 202; }
                         
                        input.Seek(index72_96);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same tests and targets as case 15 (373, 374, 375, 337 and 376). With two
                   	// predicated branches, an OPEN_BRACK or SLASH whose synpred3_ILI fails yields
                   	// -1, not a fallback state.
                   	case 23 : 
                        int LA72_239 = input.LA(1);
                         
                        int index72_239 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_239 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_239 == WHITESPACE) ) { s = 373; }

                        else if ( (LA72_239 == NEWLINE) ) { s = 374; }

                        else if ( (LA72_239 == EXCLAMATION) ) { s = 375; }

                        else if ( (LA72_239 == OPEN_BRACK) && (synpred3_ILI())) { s = 337; }

                        else if ( (LA72_239 == SLASH) && (synpred3_ILI())) { s = 376; }
                         
                        input.Seek(index72_239);
                        if ( s >= 0 ) return s;
                        break;
                   	// Matches case 16: 369, 370 and 372 for the separators, a predicated
                   	// OPEN_BRACK to 321 and a predicated SLASH to 371. Example: LA(1) is NEWLINE,
                   	// giving 370 without any predicate call.
                   	case 24 : 
                        int LA72_346 = input.LA(1);
                         
                        int index72_346 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_346 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_346 == WHITESPACE) ) { s = 369; }

                        else if ( (LA72_346 == NEWLINE) ) { s = 370; }

                        else if ( (LA72_346 == EXCLAMATION) ) { s = 372; }

                        else if ( (LA72_346 == OPEN_BRACK) && (synpred3_ILI())) { s = 321; }

                        else if ( (LA72_346 == SLASH) && (synpred3_ILI())) { s = 371; }
                         
                        input.Seek(index72_346);
                        if ( s >= 0 ) return s;
                        break;
                   	// Repeats case 17 branch for branch, with the predicated OPEN_BRACK test first
                   	// and targets 237, 341, 342, 344, 343 and 17. Example: LA(1) is WHITESPACE;
                   	// the first test fails on type alone and the second sets 341.
                   	case 25 : 
                        int LA72_299 = input.LA(1);
                         
                        int index72_299 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_299 == OPEN_BRACK) && (synpred3_ILI())) { s = 237; }

                        else if ( (LA72_299 == WHITESPACE) ) { s = 341; }

                        else if ( (LA72_299 == NEWLINE) ) { s = 342; }

                        else if ( (LA72_299 == SLASH) && (synpred3_ILI())) { s = 344; }

                        else if ( (LA72_299 == EXCLAMATION) ) { s = 343; }

                        else if ( (LA72_299 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_299);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same map as case 22. Example: LA(1) is PLUS, so synpred3_ILI is called
                   	// because the type matches. On success the method returns 95 after seeking
                   	// back; on failure no other branch accepts PLUS and the result is -1.
                   	case 26 : 
                        int LA72_228 = input.LA(1);
                         
                        int index72_228 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_228 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_228 == WHITESPACE) ) { s = 199; }

                        else if ( (LA72_228 == NEWLINE) ) { s = 200; }

                        else if ( (LA72_228 == EXCLAMATION) ) { s = 201; }

                        else if ( (LA72_228 == PLUS) && (synpred3_ILI())) { s = 95; }

                        else if ( (LA72_228 == MINUS) && (synpred3_ILI())) { s = 96; }

                        else if ( ((LA72_228 >= DIG_0 && LA72_228 <= DIG_9)) && (synpred3_ILI())) { s = 97; }

                        else if ( (LA72_228 == SLASH) && (synpred3_ILI())) { s = 202; }
                         
                        input.Seek(index72_228);
                        if ( s >= 0 ) return s;
                        break;
                   	// Introduces CAP_W as a predicated token leading to 257. WHITESPACE 220,
                   	// NEWLINE 221, SLASH 223 and EXCLAMATION 222 need no predicate. Cases 33 and
                   	// 82 share this mapping. No other letter is tested here, so a letter token
                   	// other than CAP_W leaves s at -1.
                   	case 27 : 
                        int LA72_147 = input.LA(1);
                         
                        int index72_147 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_147 == CAP_W) && (synpred3_ILI())) { s = 257; }

                        else if ( (LA72_147 == WHITESPACE) ) { s = 220; }

                        else if ( (LA72_147 == NEWLINE) ) { s = 221; }

                        else if ( (LA72_147 == SLASH) ) { s = 223; }

                        else if ( (LA72_147 == EXCLAMATION) ) { s = 222; }

                        else if ( (LA72_147 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_147);
                        if ( s >= 0 ) return s;
                        break;
                   	// SEMICOLON goes to 17, WHITESPACE to 83, NEWLINE to 84, EXCLAMATION to 85 and
                   	// SLASH to 86, all without predicates. CAP_W goes to 112 only under
                   	// synpred3_ILI. Cases 34 and 84 map identically.
                   	case 28 : 
                        int LA72_1 = input.LA(1);
                         
                        int index72_1 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_1 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_1 == WHITESPACE) ) { s = 83; }

                        else if ( (LA72_1 == NEWLINE) ) { s = 84; }

                        else if ( (LA72_1 == EXCLAMATION) ) { s = 85; }

                        else if ( (LA72_1 == CAP_W) && (synpred3_ILI())) { s = 112; }

                        else if ( (LA72_1 == SLASH) ) { s = 86; }
                         
                        input.Seek(index72_1);
                        if ( s >= 0 ) return s;
                        break;
                   	// A predicated CAP_W leads to 225. The separators go directly to 180
                   	// (WHITESPACE), 181 (NEWLINE), 183 (SLASH) and 182 (EXCLAMATION). Cases 35 and
                   	// 83 use the same targets.
                   	case 29 : 
                        int LA72_82 = input.LA(1);
                         
                        int index72_82 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_82 == CAP_W) && (synpred3_ILI())) { s = 225; }

                        else if ( (LA72_82 == WHITESPACE) ) { s = 180; }

                        else if ( (LA72_82 == NEWLINE) ) { s = 181; }

                        else if ( (LA72_82 == SLASH) ) { s = 183; }

                        else if ( (LA72_82 == EXCLAMATION) ) { s = 182; }

                        else if ( (LA72_82 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_82);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same tests and targets as case 18. Among tokens that are neither separators
                   	// nor signed or numeric, only SEMICOLON has a state here (17). Example: LA(1)
                   	// is EXCLAMATION, giving 307.
                   	case 30 : 
                        int LA72_242 = input.LA(1);
                         
                        int index72_242 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_242 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_242 == WHITESPACE) ) { s = 305; }

                        else if ( (LA72_242 == NEWLINE) ) { s = 306; }

                        else if ( (LA72_242 == EXCLAMATION) ) { s = 307; }

                        else if ( (LA72_242 == PLUS) && (synpred3_ILI())) { s = 208; }

                        else if ( (LA72_242 == MINUS) && (synpred3_ILI())) { s = 209; }

                        else if ( ((LA72_242 >= DIG_0 && LA72_242 <= DIG_9)) && (synpred3_ILI())) { s = 210; }

                        else if ( (LA72_242 == SLASH) && (synpred3_ILI())) { s = 308; }
                         
                        input.Seek(index72_242);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 18's targets again, tested with the predicated numeric tokens first.
                   	// Example: LA(1) is a digit token and the predicate holds, so the third test
                   	// sets 210. If the predicate fails, no later branch accepts digits and s stays
                   	// -1.
                   	case 31 : 
                        int LA72_193 = input.LA(1);
                         
                        int index72_193 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_193 == PLUS) && (synpred3_ILI())) { s = 208; }

                        else if ( (LA72_193 == MINUS) && (synpred3_ILI())) { s = 209; }

                        else if ( ((LA72_193 >= DIG_0 && LA72_193 <= DIG_9)) && (synpred3_ILI())) { s = 210; }

                        else if ( (LA72_193 == WHITESPACE) ) { s = 305; }

                        else if ( (LA72_193 == NEWLINE) ) { s = 306; }

                        else if ( (LA72_193 == SLASH) && (synpred3_ILI())) { s = 308; }

                        else if ( (LA72_193 == EXCLAMATION) ) { s = 307; }

                        else if ( (LA72_193 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_193);
                        if ( s >= 0 ) return s;
                        break;
                   	// Matches case 22 exactly, including the predicated SLASH to 202. Example:
                   	// LA(1) is WHITESPACE, giving 199.
                   	case 32 : 
                        int LA72_134 = input.LA(1);
                         
                        int index72_134 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_134 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_134 == WHITESPACE) ) { s = 199; }

                        else if ( (LA72_134 == NEWLINE) ) { s = 200; }

                        else if ( (LA72_134 == EXCLAMATION) ) { s = 201; }

                        else if ( (LA72_134 == PLUS) && (synpred3_ILI())) { s = 95; }

                        else if ( (LA72_134 == MINUS) && (synpred3_ILI())) { s = 96; }

                        else if ( ((LA72_134 >= DIG_0 && LA72_134 <= DIG_9)) && (synpred3_ILI())) { s = 97; }

                        else if ( (LA72_134 == SLASH) && (synpred3_ILI())) { s = 202; }
                         
                        input.Seek(index72_134);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 27: a predicated CAP_W to 257, an unpredicated SLASH to 223,
                   	// and the other separators to 220, 221 and 222. Example: LA(1) is SLASH,
                   	// giving 223 with no predicate call.
                   	case 33 : 
                        int LA72_230 = input.LA(1);
                         
                        int index72_230 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_230 == CAP_W) && (synpred3_ILI())) { s = 257; }

                        else if ( (LA72_230 == WHITESPACE) ) { s = 220; }

                        else if ( (LA72_230 == NEWLINE) ) { s = 221; }

                        else if ( (LA72_230 == SLASH) ) { s = 223; }

                        else if ( (LA72_230 == EXCLAMATION) ) { s = 222; }

                        else if ( (LA72_230 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_230);
                        if ( s >= 0 ) return s;
                        break;
                   	// Identical to case 28. Example: LA(1) is CAP_W but synpred3_ILI fails. No
                   	// other branch tests CAP_W, so s stays -1 and the failure tail runs.
                   	case 34 : 
                        int LA72_248 = input.LA(1);
                         
                        int index72_248 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_248 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_248 == WHITESPACE) ) { s = 83; }

                        else if ( (LA72_248 == NEWLINE) ) { s = 84; }

                        else if ( (LA72_248 == EXCLAMATION) ) { s = 85; }

                        else if ( (LA72_248 == CAP_W) && (synpred3_ILI())) { s = 112; }

                        else if ( (LA72_248 == SLASH) ) { s = 86; }
                         
                        input.Seek(index72_248);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 29, with CAP_W under the predicate to 225 and the separators to
                   	// 180 through 183. Example: LA(1) is SEMICOLON, the last test, giving 17.
                   	case 35 : 
                        int LA72_126 = input.LA(1);
                         
                        int index72_126 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_126 == CAP_W) && (synpred3_ILI())) { s = 225; }

                        else if ( (LA72_126 == WHITESPACE) ) { s = 180; }

                        else if ( (LA72_126 == NEWLINE) ) { s = 181; }

                        else if ( (LA72_126 == SLASH) ) { s = 183; }

                        else if ( (LA72_126 == EXCLAMATION) ) { s = 182; }

                        else if ( (LA72_126 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_126);
                        if ( s >= 0 ) return s;
                        break;
                   	// Repeats case 14: the separators go to 250 through 252, and the predicated
                   	// PLUS, MINUS, digits and SLASH go to 134, 135, 136 and 253. Example: LA(1) is
                   	// MINUS and the predicate holds, giving 135.
                   	case 36 : 
                        int LA72_141 = input.LA(1);
                         
                        int index72_141 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_141 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_141 == WHITESPACE) ) { s = 250; }

                        else if ( (LA72_141 == NEWLINE) ) { s = 251; }

                        else if ( (LA72_141 == EXCLAMATION) ) { s = 252; }

                        else if ( (LA72_141 == PLUS) && (synpred3_ILI())) { s = 134; }

                        else if ( (LA72_141 == MINUS) && (synpred3_ILI())) { s = 135; }

                        else if ( ((LA72_141 >= DIG_0 && LA72_141 <= DIG_9)) && (synpred3_ILI())) { s = 136; }

                        else if ( (LA72_141 == SLASH) && (synpred3_ILI())) { s = 253; }
                         
                        input.Seek(index72_141);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same targets as case 8 (195, 196, 197, the predicated 198, and 90 through
                   	// 92), with SEMICOLON and the separators tested first.
                   	case 37 : 
                        int LA72_76 = input.LA(1);
                         
                        int index72_76 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_76 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_76 == WHITESPACE) ) { s = 195; }

                        else if ( (LA72_76 == NEWLINE) ) { s = 196; }

                        else if ( (LA72_76 == EXCLAMATION) ) { s = 197; }

                        else if ( (LA72_76 == PLUS) && (synpred3_ILI())) { s = 90; }

                        else if ( (LA72_76 == MINUS) && (synpred3_ILI())) { s = 91; }

                        else if ( ((LA72_76 >= DIG_0 && LA72_76 <= DIG_9)) && (synpred3_ILI())) { s = 92; }

                        else if ( (LA72_76 == SLASH) && (synpred3_ILI())) { s = 198; }
                         
                        input.Seek(index72_76);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 14's map with the numeric branches first. Example: LA(1) is NEWLINE.
                   	// The three predicated tests fail on type without calling the predicate, the
                   	// WHITESPACE test fails, and the NEWLINE test gives 251.
                   	case 38 : 
                        int LA72_151 = input.LA(1);
                         
                        int index72_151 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_151 == PLUS) && (synpred3_ILI())) { s = 134; }

                        else if ( (LA72_151 == MINUS) && (synpred3_ILI())) { s = 135; }

                        else if ( ((LA72_151 >= DIG_0 && LA72_151 <= DIG_9)) && (synpred3_ILI())) { s = 136; }

                        else if ( (LA72_151 == WHITESPACE) ) { s = 250; }

                        else if ( (LA72_151 == NEWLINE) ) { s = 251; }

                        else if ( (LA72_151 == SLASH) && (synpred3_ILI())) { s = 253; }

                        else if ( (LA72_151 == EXCLAMATION) ) { s = 252; }

                        else if ( (LA72_151 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_151);
                        if ( s >= 0 ) return s;
                        break;
                   	// Letter dispatch as in case 7, with the branches in another order. Each
                   	// specific letter is tested for equality and the ranges come last, so every
                   	// token type reaches the same state as in case 7.
                   	case 39 : 
                        int LA72_55 = input.LA(1);
                         
                        int index72_55 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_55 == CAP_D) ) { s = 6; }

                        else if ( (LA72_55 == WHITESPACE) ) { s = 1; }

                        else if ( (LA72_55 == NEWLINE) ) { s = 2; }

                        else if ( (LA72_55 == SLASH) ) { s = 3; }

                        else if ( (LA72_55 == EXCLAMATION) ) { s = 4; }

                        else if ( (LA72_55 == CAP_H) ) { s = 12; }

                        else if ( (LA72_55 == OPEN_BRACK) && (synpred3_ILI())) { s = 11; }

                        else if ( (LA72_55 == CAP_S) ) { s = 15; }

                        else if ( (LA72_55 == CAP_A) ) { s = 16; }

                        else if ( (LA72_55 == CAP_P) ) { s = 14; }

                        else if ( (LA72_55 == CAP_C) ) { s = 5; }

                        else if ( (LA72_55 == CAP_T) ) { s = 10; }

                        else if ( (LA72_55 == CAP_V) ) { s = 13; }

                        else if ( (LA72_55 == CAP_R) ) { s = 7; }

                        else if ( (LA72_55 == OPEN_SQ_BRACK) && (synpred3_ILI())) { s = 9; }

                        else if ( (LA72_55 == CAP_G) ) { s = 8; }

                        else if ( ((LA72_55 >= CAP_B && LA72_55 <= CAP_F) || (LA72_55 >= CAP_I && LA72_55 <= CAP_O) || LA72_55 == CAP_Q || LA72_55 == CAP_U || (LA72_55 >= CAP_W && LA72_55 <= LOW_Z)) ) { s = 17; }
                         
                        input.Seek(index72_55);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 9: 301, 302 and 304 for the separators, the predicated 203, 204
                   	// and 205 for PLUS, MINUS and digits, and the predicated 303 for SLASH.
                   	case 40 : 
                        int LA72_249 = input.LA(1);
                         
                        int index72_249 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_249 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_249 == WHITESPACE) ) { s = 301; }

                        else if ( (LA72_249 == NEWLINE) ) { s = 302; }

                        else if ( (LA72_249 == EXCLAMATION) ) { s = 304; }

                        else if ( (LA72_249 == PLUS) && (synpred3_ILI())) { s = 203; }

                        else if ( (LA72_249 == MINUS) && (synpred3_ILI())) { s = 204; }

                        else if ( ((LA72_249 >= DIG_0 && LA72_249 <= DIG_9)) && (synpred3_ILI())) { s = 205; }

                        else if ( (LA72_249 == SLASH) && (synpred3_ILI())) { s = 303; }
                         
                        input.Seek(index72_249);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 6, with SLASH to 122 tested before the predicated signed and
                   	// numeric tokens. Example: LA(1) is SEMICOLON, matched by the first test,
                   	// giving 17.
                   	case 41 : 
                        int LA72_268 = input.LA(1);
                         
                        int index72_268 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_268 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_268 == WHITESPACE) ) { s = 120; }

                        else if ( (LA72_268 == NEWLINE) ) { s = 121; }

                        else if ( (LA72_268 == EXCLAMATION) ) { s = 123; }

                        else if ( (LA72_268 == SLASH) ) { s = 122; }

                        else if ( (LA72_268 == PLUS) && (synpred3_ILI())) { s = 157; }

                        else if ( (LA72_268 == MINUS) && (synpred3_ILI())) { s = 158; }

                        else if ( ((LA72_268 >= DIG_0 && LA72_268 <= DIG_9)) && (synpred3_ILI())) { s = 159; }
                         
                        input.Seek(index72_268);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 3's targets with the predicated PLUS, MINUS and digit tests first.
                   	// SLASH stays unpredicated at 118, unlike the predicated SLASH to 271 in case
                   	// 60.
                   	case 42 : 
                        int LA72_132 = input.LA(1);
                         
                        int index72_132 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_132 == PLUS) && (synpred3_ILI())) { s = 152; }

                        else if ( (LA72_132 == MINUS) && (synpred3_ILI())) { s = 153; }

                        else if ( ((LA72_132 >= DIG_0 && LA72_132 <= DIG_9)) && (synpred3_ILI())) { s = 154; }

                        else if ( (LA72_132 == WHITESPACE) ) { s = 116; }

                        else if ( (LA72_132 == NEWLINE) ) { s = 117; }

                        else if ( (LA72_132 == SLASH) ) { s = 118; }

                        else if ( (LA72_132 == EXCLAMATION) ) { s = 119; }

                        else if ( (LA72_132 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_132);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 9's targets in another order: the predicated numeric tokens, then
                   	// WHITESPACE 301, NEWLINE 302, the predicated SLASH 303, EXCLAMATION 304 and
                   	// SEMICOLON 17.
                   	case 43 : 
                        int LA72_196 = input.LA(1);
                         
                        int index72_196 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_196 == PLUS) && (synpred3_ILI())) { s = 203; }

                        else if ( (LA72_196 == MINUS) && (synpred3_ILI())) { s = 204; }

                        else if ( ((LA72_196 >= DIG_0 && LA72_196 <= DIG_9)) && (synpred3_ILI())) { s = 205; }

                        else if ( (LA72_196 == WHITESPACE) ) { s = 301; }

                        else if ( (LA72_196 == NEWLINE) ) { s = 302; }

                        else if ( (LA72_196 == SLASH) && (synpred3_ILI())) { s = 303; }

                        else if ( (LA72_196 == EXCLAMATION) ) { s = 304; }

                        else if ( (LA72_196 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_196);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same tests, order and targets as case 3. Example: LA(1) is SLASH, giving 118
                   	// unconditionally.
                   	case 44 : 
                        int LA72_78 = input.LA(1);
                         
                        int index72_78 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_78 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_78 == WHITESPACE) ) { s = 116; }

                        else if ( (LA72_78 == NEWLINE) ) { s = 117; }

                        else if ( (LA72_78 == EXCLAMATION) ) { s = 119; }

                        else if ( (LA72_78 == PLUS) && (synpred3_ILI())) { s = 152; }

                        else if ( (LA72_78 == MINUS) && (synpred3_ILI())) { s = 153; }

                        else if ( ((LA72_78 >= DIG_0 && LA72_78 <= DIG_9)) && (synpred3_ILI())) { s = 154; }

                        else if ( (LA72_78 == SLASH) ) { s = 118; }
                         
                        input.Seek(index72_78);
                        if ( s >= 0 ) return s;
                        break;
                   	// The separators go to 273, 274 and 275. PLUS, MINUS and digits go to 157, 158
                   	// and 159 under the predicate, as in case 4, and SLASH goes to 276 under it.
                   	// Cases 67, 68 and 87 share this mapping. 276 is also the state that cases 5
                   	// and 20 return when their predicate succeeds.
                   	case 45 : 
                        int LA72_260 = input.LA(1);
                         
                        int index72_260 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_260 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_260 == WHITESPACE) ) { s = 273; }

                        else if ( (LA72_260 == NEWLINE) ) { s = 274; }

                        else if ( (LA72_260 == EXCLAMATION) ) { s = 275; }

                        else if ( (LA72_260 == PLUS) && (synpred3_ILI())) { s = 157; }

                        else if ( (LA72_260 == MINUS) && (synpred3_ILI())) { s = 158; }

                        else if ( ((LA72_260 >= DIG_0 && LA72_260 <= DIG_9)) && (synpred3_ILI())) { s = 159; }

                        else if ( (LA72_260 == SLASH) && (synpred3_ILI())) { s = 276; }
                         
                        input.Seek(index72_260);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 18's targets, with SEMICOLON tested after the separators and before the
                   	// predicated tokens. Example: LA(1) is PLUS and the predicate holds, giving
                   	// 208.
                   	case 46 : 
                        int LA72_323 = input.LA(1);
                         
                        int index72_323 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_323 == WHITESPACE) ) { s = 305; }

                        else if ( (LA72_323 == NEWLINE) ) { s = 306; }

                        else if ( (LA72_323 == EXCLAMATION) ) { s = 307; }

                        else if ( (LA72_323 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_323 == PLUS) && (synpred3_ILI())) { s = 208; }

                        else if ( (LA72_323 == MINUS) && (synpred3_ILI())) { s = 209; }

                        else if ( ((LA72_323 >= DIG_0 && LA72_323 <= DIG_9)) && (synpred3_ILI())) { s = 210; }

                        else if ( (LA72_323 == SLASH) && (synpred3_ILI())) { s = 308; }
                         
                        input.Seek(index72_323);
                        if ( s >= 0 ) return s;
                        break;
                   	// STAR with synpred3_ILI leads to 78. WHITESPACE 74, NEWLINE 75, SLASH 77 and
                   	// EXCLAMATION 76 are unconditional. Cases 58 and 79 share this mapping, and
                   	// case 80 is its range variant.
                   	case 47 : 
                        int LA72_341 = input.LA(1);
                         
                        int index72_341 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_341 == STAR) && (synpred3_ILI())) { s = 78; }

                        else if ( (LA72_341 == WHITESPACE) ) { s = 74; }

                        else if ( (LA72_341 == NEWLINE) ) { s = 75; }

                        else if ( (LA72_341 == SLASH) ) { s = 77; }

                        else if ( (LA72_341 == EXCLAMATION) ) { s = 76; }

                        else if ( (LA72_341 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_341);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 22, with SEMICOLON tested fourth. Example: LA(1) is SLASH, so
                   	// the predicate is called and decides between 202 and -1.
                   	case 48 : 
                        int LA72_324 = input.LA(1);
                         
                        int index72_324 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_324 == WHITESPACE) ) { s = 199; }

                        else if ( (LA72_324 == NEWLINE) ) { s = 200; }

                        else if ( (LA72_324 == EXCLAMATION) ) { s = 201; }

                        else if ( (LA72_324 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_324 == PLUS) && (synpred3_ILI())) { s = 95; }

                        else if ( (LA72_324 == MINUS) && (synpred3_ILI())) { s = 96; }

                        else if ( ((LA72_324 >= DIG_0 && LA72_324 <= DIG_9)) && (synpred3_ILI())) { s = 97; }

                        else if ( (LA72_324 == SLASH) && (synpred3_ILI())) { s = 202; }
                         
                        input.Seek(index72_324);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 15, with SEMICOLON after the separators. Example: LA(1) is
                   	// OPEN_BRACK and synpred3_ILI holds, giving 337.
                   	case 49 : 
                        int LA72_366 = input.LA(1);
                         
                        int index72_366 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_366 == WHITESPACE) ) { s = 373; }

                        else if ( (LA72_366 == NEWLINE) ) { s = 374; }

                        else if ( (LA72_366 == EXCLAMATION) ) { s = 375; }

                        else if ( (LA72_366 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_366 == OPEN_BRACK) && (synpred3_ILI())) { s = 337; }

                        else if ( (LA72_366 == SLASH) && (synpred3_ILI())) { s = 376; }
                         
                        input.Seek(index72_366);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 16's targets, with the predicated OPEN_BRACK test first. Example: LA(1)
                   	// is EXCLAMATION, giving 372.
                   	case 50 : 
                        int LA72_329 = input.LA(1);
                         
                        int index72_329 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_329 == OPEN_BRACK) && (synpred3_ILI())) { s = 321; }

                        else if ( (LA72_329 == WHITESPACE) ) { s = 369; }

                        else if ( (LA72_329 == NEWLINE) ) { s = 370; }

                        else if ( (LA72_329 == SLASH) && (synpred3_ILI())) { s = 371; }

                        else if ( (LA72_329 == EXCLAMATION) ) { s = 372; }

                        else if ( (LA72_329 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_329);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 17's targets. Example: LA(1) is SLASH and synpred3_ILI holds, so 344 is
                   	// returned. When the predicate fails, no other branch accepts SLASH and the
                   	// result is -1.
                   	case 51 : 
                        int LA72_344 = input.LA(1);
                         
                        int index72_344 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_344 == WHITESPACE) ) { s = 341; }

                        else if ( (LA72_344 == NEWLINE) ) { s = 342; }

                        else if ( (LA72_344 == EXCLAMATION) ) { s = 343; }

                        else if ( (LA72_344 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_344 == OPEN_BRACK) && (synpred3_ILI())) { s = 237; }

                        else if ( (LA72_344 == SLASH) && (synpred3_ILI())) { s = 344; }
                         
                        input.Seek(index72_344);
                        if ( s >= 0 ) return s;
                        break;
                   	// A predicated CAP_W goes to 257, as in case 27, but here the separators go to
                   	// 329, 330 and 331, and SLASH goes to 332 only under the predicate. Cases 55,
                   	// 72 and 76 share this mapping.
                   	case 52 : 
                        int LA72_294 = input.LA(1);
                         
                        int index72_294 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_294 == CAP_W) && (synpred3_ILI())) { s = 257; }

                        else if ( (LA72_294 == WHITESPACE) ) { s = 329; }

                        else if ( (LA72_294 == NEWLINE) ) { s = 330; }

                        else if ( (LA72_294 == SLASH) && (synpred3_ILI())) { s = 332; }

                        else if ( (LA72_294 == EXCLAMATION) ) { s = 331; }

                        else if ( (LA72_294 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_294);
                        if ( s >= 0 ) return s;
                        break;
                   	// A predicated CAP_W goes to 225, as in case 29. The separators go to 313, 314
                   	// and 315, and SLASH goes to 316 under the predicate. Cases 56, 73 and 77
                   	// share this mapping.
                   	case 53 : 
                        int LA72_226 = input.LA(1);
                         
                        int index72_226 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_226 == CAP_W) && (synpred3_ILI())) { s = 225; }

                        else if ( (LA72_226 == WHITESPACE) ) { s = 313; }

                        else if ( (LA72_226 == NEWLINE) ) { s = 314; }

                        else if ( (LA72_226 == SLASH) && (synpred3_ILI())) { s = 316; }

                        else if ( (LA72_226 == EXCLAMATION) ) { s = 315; }

                        else if ( (LA72_226 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_226);
                        if ( s >= 0 ) return s;
                        break;
                   	// The separators go to 229, 230 and 231. CAP_W goes to 112 and SLASH to 232,
                   	// both under the predicate. Cases 57, 74 and 78 share this mapping. CAP_W
                   	// reaches 112 as in case 28, but SLASH is predicated here.
                   	case 54 : 
                        int LA72_155 = input.LA(1);
                         
                        int index72_155 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_155 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_155 == WHITESPACE) ) { s = 229; }

                        else if ( (LA72_155 == NEWLINE) ) { s = 230; }

                        else if ( (LA72_155 == EXCLAMATION) ) { s = 231; }

                        else if ( (LA72_155 == CAP_W) && (synpred3_ILI())) { s = 112; }

                        else if ( (LA72_155 == SLASH) && (synpred3_ILI())) { s = 232; }
                         
                        input.Seek(index72_155);
                        if ( s >= 0 ) return s;
                        break;
                   	// Identical to case 52 in tests, targets and order. Example: LA(1) is
                   	// WHITESPACE, so the CAP_W test fails on type, synpred3_ILI is not called, and
                   	// the WHITESPACE test sets 329.
                   	case 55 : 
                        int LA72_146 = input.LA(1);
                         
                        int index72_146 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_146 == CAP_W) && (synpred3_ILI())) { s = 257; }

                        else if ( (LA72_146 == WHITESPACE) ) { s = 329; }

                        else if ( (LA72_146 == NEWLINE) ) { s = 330; }

                        else if ( (LA72_146 == SLASH) && (synpred3_ILI())) { s = 332; }

                        else if ( (LA72_146 == EXCLAMATION) ) { s = 331; }

                        else if ( (LA72_146 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_146);
                        if ( s >= 0 ) return s;
                        break;
                   	// Identical to case 53. Example: LA(1) is NEWLINE, giving 314. A SLASH would
                   	// instead need the predicate to reach 316.
                   	case 56 : 
                        int LA72_175 = input.LA(1);
                         
                        int index72_175 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_175 == CAP_W) && (synpred3_ILI())) { s = 225; }

                        else if ( (LA72_175 == WHITESPACE) ) { s = 313; }

                        else if ( (LA72_175 == NEWLINE) ) { s = 314; }

                        else if ( (LA72_175 == SLASH) && (synpred3_ILI())) { s = 316; }

                        else if ( (LA72_175 == EXCLAMATION) ) { s = 315; }

                        else if ( (LA72_175 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_175);
                        if ( s >= 0 ) return s;
                        break;
                   	// Identical to case 54 in order and targets. Example: LA(1) is CAP_W and the
                   	// predicate holds, giving 112.
                   	case 57 : 
                        int LA72_85 = input.LA(1);
                         
                        int index72_85 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_85 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_85 == WHITESPACE) ) { s = 229; }

                        else if ( (LA72_85 == NEWLINE) ) { s = 230; }

                        else if ( (LA72_85 == EXCLAMATION) ) { s = 231; }

                        else if ( (LA72_85 == CAP_W) && (synpred3_ILI())) { s = 112; }

                        else if ( (LA72_85 == SLASH) && (synpred3_ILI())) { s = 232; }
                         
                        input.Seek(index72_85);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 47. Example: LA(1) is STAR and synpred3_ILI fails. No other
                   	// branch tests STAR, so s stays -1.
                   	case 58 : 
                        int LA72_43 = input.LA(1);
                         
                        int index72_43 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_43 == STAR) && (synpred3_ILI())) { s = 78; }

                        else if ( (LA72_43 == WHITESPACE) ) { s = 74; }

                        else if ( (LA72_43 == NEWLINE) ) { s = 75; }

                        else if ( (LA72_43 == SLASH) ) { s = 77; }

                        else if ( (LA72_43 == EXCLAMATION) ) { s = 76; }

                        else if ( (LA72_43 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_43);
                        if ( s >= 0 ) return s;
                        break;
                   	// Letter dispatch with the same states as case 7; CAP_S and CAP_A are simply
                   	// tested first. Example: LA(1) is CAP_Q, which matches no equality test but is
                   	// named in the last branch, so s is 17.
                   	case 59 : 
                        int LA72_62 = input.LA(1);
                         
                        int index72_62 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_62 == CAP_S) ) { s = 15; }

                        else if ( (LA72_62 == CAP_A) ) { s = 16; }

                        else if ( (LA72_62 == WHITESPACE) ) { s = 1; }

                        else if ( (LA72_62 == NEWLINE) ) { s = 2; }

                        else if ( (LA72_62 == SLASH) ) { s = 3; }

                        else if ( (LA72_62 == EXCLAMATION) ) { s = 4; }

                        else if ( (LA72_62 == CAP_D) ) { s = 6; }

                        else if ( (LA72_62 == CAP_R) ) { s = 7; }

                        else if ( (LA72_62 == CAP_G) ) { s = 8; }

                        else if ( (LA72_62 == OPEN_SQ_BRACK) && (synpred3_ILI())) { s = 9; }

                        else if ( (LA72_62 == OPEN_BRACK) && (synpred3_ILI())) { s = 11; }

                        else if ( (LA72_62 == CAP_H) ) { s = 12; }

                        else if ( (LA72_62 == CAP_C) ) { s = 5; }

                        else if ( (LA72_62 == CAP_T) ) { s = 10; }

                        else if ( (LA72_62 == CAP_V) ) { s = 13; }

                        else if ( (LA72_62 == CAP_P) ) { s = 14; }

                        else if ( ((LA72_62 >= CAP_B && LA72_62 <= CAP_F) || (LA72_62 >= CAP_I && LA72_62 <= CAP_O) || LA72_62 == CAP_Q || LA72_62 == CAP_U || (LA72_62 >= CAP_W && LA72_62 <= LOW_Z)) ) { s = 17; }
                         
                        input.Seek(index72_62);
                        if ( s >= 0 ) return s;
                        break;
                   	// The separators go to 269, 270 and 272. PLUS, MINUS and digits go to 152, 153
                   	// and 154 under the predicate, as in case 3, and SLASH goes to 271, also under
                   	// the predicate. Cases 62, 63 and 71 share this mapping.
                   	case 60 : 
                        int LA72_159 = input.LA(1);
                         
                        int index72_159 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_159 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_159 == WHITESPACE) ) { s = 269; }

                        else if ( (LA72_159 == NEWLINE) ) { s = 270; }

                        else if ( (LA72_159 == EXCLAMATION) ) { s = 272; }

                        else if ( (LA72_159 == PLUS) && (synpred3_ILI())) { s = 152; }

                        else if ( (LA72_159 == MINUS) && (synpred3_ILI())) { s = 153; }

                        else if ( ((LA72_159 >= DIG_0 && LA72_159 <= DIG_9)) && (synpred3_ILI())) { s = 154; }

                        else if ( (LA72_159 == SLASH) && (synpred3_ILI())) { s = 271; }
                         
                        input.Seek(index72_159);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 8's targets, with the separators and SEMICOLON tested before the
                   	// predicated tokens. Example: LA(1) is EXCLAMATION, giving 197.
                   	case 61 : 
                        int LA72_292 = input.LA(1);
                         
                        int index72_292 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_292 == WHITESPACE) ) { s = 195; }

                        else if ( (LA72_292 == NEWLINE) ) { s = 196; }

                        else if ( (LA72_292 == EXCLAMATION) ) { s = 197; }

                        else if ( (LA72_292 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_292 == PLUS) && (synpred3_ILI())) { s = 90; }

                        else if ( (LA72_292 == MINUS) && (synpred3_ILI())) { s = 91; }

                        else if ( ((LA72_292 >= DIG_0 && LA72_292 <= DIG_9)) && (synpred3_ILI())) { s = 92; }

                        else if ( (LA72_292 == SLASH) && (synpred3_ILI())) { s = 198; }
                         
                        input.Seek(index72_292);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same tests, order and targets as case 60. Example: LA(1) is WHITESPACE,
                   	// giving 269.
                   	case 62 : 
                        int LA72_275 = input.LA(1);
                         
                        int index72_275 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_275 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_275 == WHITESPACE) ) { s = 269; }

                        else if ( (LA72_275 == NEWLINE) ) { s = 270; }

                        else if ( (LA72_275 == EXCLAMATION) ) { s = 272; }

                        else if ( (LA72_275 == PLUS) && (synpred3_ILI())) { s = 152; }

                        else if ( (LA72_275 == MINUS) && (synpred3_ILI())) { s = 153; }

                        else if ( ((LA72_275 >= DIG_0 && LA72_275 <= DIG_9)) && (synpred3_ILI())) { s = 154; }

                        else if ( (LA72_275 == SLASH) && (synpred3_ILI())) { s = 271; }
                         
                        input.Seek(index72_275);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 60's targets with the numeric branches first. Example: LA(1) is
                   	// EXCLAMATION; six tests fail and the seventh sets 272.
                   	case 63 : 
                        int LA72_276 = input.LA(1);
                         
                        int index72_276 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_276 == PLUS) && (synpred3_ILI())) { s = 152; }

                        else if ( (LA72_276 == MINUS) && (synpred3_ILI())) { s = 153; }

                        else if ( ((LA72_276 >= DIG_0 && LA72_276 <= DIG_9)) && (synpred3_ILI())) { s = 154; }

                        else if ( (LA72_276 == WHITESPACE) ) { s = 269; }

                        else if ( (LA72_276 == NEWLINE) ) { s = 270; }

                        else if ( (LA72_276 == SLASH) && (synpred3_ILI())) { s = 271; }

                        else if ( (LA72_276 == EXCLAMATION) ) { s = 272; }

                        else if ( (LA72_276 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_276);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 15. Example: LA(1) is SEMICOLON, matched first, giving 17
                   	// without a predicate call.
                   	case 64 : 
                        int LA72_231 = input.LA(1);
                         
                        int index72_231 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_231 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_231 == WHITESPACE) ) { s = 373; }

                        else if ( (LA72_231 == NEWLINE) ) { s = 374; }

                        else if ( (LA72_231 == EXCLAMATION) ) { s = 375; }

                        else if ( (LA72_231 == OPEN_BRACK) && (synpred3_ILI())) { s = 337; }

                        else if ( (LA72_231 == SLASH) && (synpred3_ILI())) { s = 376; }
                         
                        input.Seek(index72_231);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 16. Example: LA(1) is SLASH and the predicate holds, giving
                   	// 371.
                   	case 65 : 
                        int LA72_297 = input.LA(1);
                         
                        int index72_297 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_297 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_297 == WHITESPACE) ) { s = 369; }

                        else if ( (LA72_297 == NEWLINE) ) { s = 370; }

                        else if ( (LA72_297 == EXCLAMATION) ) { s = 372; }

                        else if ( (LA72_297 == OPEN_BRACK) && (synpred3_ILI())) { s = 321; }

                        else if ( (LA72_297 == SLASH) && (synpred3_ILI())) { s = 371; }
                         
                        input.Seek(index72_297);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 17's targets, but with SEMICOLON first and the predicated tests last.
                   	// Example: LA(1) is NEWLINE, giving 342.
                   	case 66 : 
                        int LA72_251 = input.LA(1);
                         
                        int index72_251 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_251 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_251 == WHITESPACE) ) { s = 341; }

                        else if ( (LA72_251 == NEWLINE) ) { s = 342; }

                        else if ( (LA72_251 == EXCLAMATION) ) { s = 343; }

                        else if ( (LA72_251 == OPEN_BRACK) && (synpred3_ILI())) { s = 237; }

                        else if ( (LA72_251 == SLASH) && (synpred3_ILI())) { s = 344; }
                         
                        input.Seek(index72_251);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 45. Example: LA(1) is SLASH and synpred3_ILI holds, giving 276.
                   	case 67 : 
                        int LA72_131 = input.LA(1);
                         
                        int index72_131 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_131 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_131 == WHITESPACE) ) { s = 273; }

                        else if ( (LA72_131 == NEWLINE) ) { s = 274; }

                        else if ( (LA72_131 == EXCLAMATION) ) { s = 275; }

                        else if ( (LA72_131 == PLUS) && (synpred3_ILI())) { s = 157; }

                        else if ( (LA72_131 == MINUS) && (synpred3_ILI())) { s = 158; }

                        else if ( ((LA72_131 >= DIG_0 && LA72_131 <= DIG_9)) && (synpred3_ILI())) { s = 159; }

                        else if ( (LA72_131 == SLASH) && (synpred3_ILI())) { s = 276; }
                         
                        input.Seek(index72_131);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 45. A digit token with a failing predicate gets -1 here, since
                   	// no unconditional branch tests digits.
                   	case 68 : 
                        int LA72_94 = input.LA(1);
                         
                        int index72_94 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_94 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_94 == WHITESPACE) ) { s = 273; }

                        else if ( (LA72_94 == NEWLINE) ) { s = 274; }

                        else if ( (LA72_94 == EXCLAMATION) ) { s = 275; }

                        else if ( (LA72_94 == PLUS) && (synpred3_ILI())) { s = 157; }

                        else if ( (LA72_94 == MINUS) && (synpred3_ILI())) { s = 158; }

                        else if ( ((LA72_94 >= DIG_0 && LA72_94 <= DIG_9)) && (synpred3_ILI())) { s = 159; }

                        else if ( (LA72_94 == SLASH) && (synpred3_ILI())) { s = 276; }
                         
                        input.Seek(index72_94);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 9's targets, tested numeric first. Example: LA(1) is NEWLINE, giving
                   	// 302.
                   	case 69 : 
                        int LA72_92 = input.LA(1);
                         
                        int index72_92 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_92 == PLUS) && (synpred3_ILI())) { s = 203; }

                        else if ( (LA72_92 == MINUS) && (synpred3_ILI())) { s = 204; }

                        else if ( ((LA72_92 >= DIG_0 && LA72_92 <= DIG_9)) && (synpred3_ILI())) { s = 205; }

                        else if ( (LA72_92 == WHITESPACE) ) { s = 301; }

                        else if ( (LA72_92 == NEWLINE) ) { s = 302; }

                        else if ( (LA72_92 == SLASH) && (synpred3_ILI())) { s = 303; }

                        else if ( (LA72_92 == EXCLAMATION) ) { s = 304; }

                        else if ( (LA72_92 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_92);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 14. Example: LA(1) is WHITESPACE, giving 250.
                   	case 70 : 
                        int LA72_117 = input.LA(1);
                         
                        int index72_117 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_117 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_117 == WHITESPACE) ) { s = 250; }

                        else if ( (LA72_117 == NEWLINE) ) { s = 251; }

                        else if ( (LA72_117 == EXCLAMATION) ) { s = 252; }

                        else if ( (LA72_117 == PLUS) && (synpred3_ILI())) { s = 134; }

                        else if ( (LA72_117 == MINUS) && (synpred3_ILI())) { s = 135; }

                        else if ( ((LA72_117 >= DIG_0 && LA72_117 <= DIG_9)) && (synpred3_ILI())) { s = 136; }

                        else if ( (LA72_117 == SLASH) && (synpred3_ILI())) { s = 253; }
                         
                        input.Seek(index72_117);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 60's targets with the numeric tests first. Example: LA(1) is SLASH and
                   	// the predicate holds, giving 271.
                   	case 71 : 
                        int LA72_118 = input.LA(1);
                         
                        int index72_118 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_118 == PLUS) && (synpred3_ILI())) { s = 152; }

                        else if ( (LA72_118 == MINUS) && (synpred3_ILI())) { s = 153; }

                        else if ( ((LA72_118 >= DIG_0 && LA72_118 <= DIG_9)) && (synpred3_ILI())) { s = 154; }

                        else if ( (LA72_118 == WHITESPACE) ) { s = 269; }

                        else if ( (LA72_118 == NEWLINE) ) { s = 270; }

                        else if ( (LA72_118 == SLASH) && (synpred3_ILI())) { s = 271; }

                        else if ( (LA72_118 == EXCLAMATION) ) { s = 272; }

                        else if ( (LA72_118 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_118);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 52's targets, with the separators and SEMICOLON tested before CAP_W.
                   	// Example: LA(1) is CAP_W and the predicate fails, so the result is -1.
                   	case 72 : 
                        int LA72_303 = input.LA(1);
                         
                        int index72_303 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_303 == WHITESPACE) ) { s = 329; }

                        else if ( (LA72_303 == NEWLINE) ) { s = 330; }

                        else if ( (LA72_303 == EXCLAMATION) ) { s = 331; }

                        else if ( (LA72_303 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_303 == CAP_W) && (synpred3_ILI())) { s = 257; }

                        else if ( (LA72_303 == SLASH) && (synpred3_ILI())) { s = 332; }
                         
                        input.Seek(index72_303);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 53's targets with the separators first. Example: LA(1) is EXCLAMATION,
                   	// giving 315.
                   	case 73 : 
                        int LA72_212 = input.LA(1);
                         
                        int index72_212 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_212 == WHITESPACE) ) { s = 313; }

                        else if ( (LA72_212 == NEWLINE) ) { s = 314; }

                        else if ( (LA72_212 == EXCLAMATION) ) { s = 315; }

                        else if ( (LA72_212 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_212 == CAP_W) && (synpred3_ILI())) { s = 225; }

                        else if ( (LA72_212 == SLASH) && (synpred3_ILI())) { s = 316; }
                         
                        input.Seek(index72_212);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 54's targets with the separators first. Example: LA(1) is SLASH and the
                   	// predicate holds, giving 232.
                   	case 74 : 
                        int LA72_139 = input.LA(1);
                         
                        int index72_139 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_139 == WHITESPACE) ) { s = 229; }

                        else if ( (LA72_139 == NEWLINE) ) { s = 230; }

                        else if ( (LA72_139 == EXCLAMATION) ) { s = 231; }

                        else if ( (LA72_139 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_139 == CAP_W) && (synpred3_ILI())) { s = 112; }

                        else if ( (LA72_139 == SLASH) && (synpred3_ILI())) { s = 232; }
                         
                        input.Seek(index72_139);
                        if ( s >= 0 ) return s;
                        break;
                   	// Letter dispatch like case 7, written in ascending target order from 1 to 16
                   	// and then the ranges for 17. Every specific test is for one token type, so a
                   	// reorder like this changes no result.
                   	case 75 : 
                        int LA72_73 = input.LA(1);
                         
                        int index72_73 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_73 == WHITESPACE) ) { s = 1; }

                        else if ( (LA72_73 == NEWLINE) ) { s = 2; }

                        else if ( (LA72_73 == SLASH) ) { s = 3; }

                        else if ( (LA72_73 == EXCLAMATION) ) { s = 4; }

                        else if ( (LA72_73 == CAP_C) ) { s = 5; }

                        else if ( (LA72_73 == CAP_D) ) { s = 6; }

                        else if ( (LA72_73 == CAP_R) ) { s = 7; }

                        else if ( (LA72_73 == CAP_G) ) { s = 8; }

                        else if ( (LA72_73 == OPEN_SQ_BRACK) && (synpred3_ILI())) { s = 9; }

                        else if ( (LA72_73 == CAP_T) ) { s = 10; }

                        else if ( (LA72_73 == OPEN_BRACK) && (synpred3_ILI())) { s = 11; }

                        else if ( (LA72_73 == CAP_H) ) { s = 12; }

                        else if ( (LA72_73 == CAP_V) ) { s = 13; }

                        else if ( (LA72_73 == CAP_P) ) { s = 14; }

                        else if ( (LA72_73 == CAP_S) ) { s = 15; }

                        else if ( (LA72_73 == CAP_A) ) { s = 16; }

                        else if ( ((LA72_73 >= CAP_B && LA72_73 <= CAP_F) || (LA72_73 >= CAP_I && LA72_73 <= CAP_O) || LA72_73 == CAP_Q || LA72_73 == CAP_U || (LA72_73 >= CAP_W && LA72_73 <= LOW_Z)) ) { s = 17; }
                         
                        input.Seek(index72_73);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same targets as case 52, with SEMICOLON tested first. Example: LA(1) is
                   	// SLASH; the predicate decides between 332 and -1.
                   	case 76 : 
                        int LA72_154 = input.LA(1);
                         
                        int index72_154 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_154 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_154 == WHITESPACE) ) { s = 329; }

                        else if ( (LA72_154 == NEWLINE) ) { s = 330; }

                        else if ( (LA72_154 == EXCLAMATION) ) { s = 331; }

                        else if ( (LA72_154 == CAP_W) && (synpred3_ILI())) { s = 257; }

                        else if ( (LA72_154 == SLASH) && (synpred3_ILI())) { s = 332; }
                         
                        input.Seek(index72_154);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 53. Example: LA(1) is CAP_W and synpred3_ILI holds, giving 225.
                   	case 77 : 
                        int LA72_168 = input.LA(1);
                         
                        int index72_168 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_168 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_168 == WHITESPACE) ) { s = 313; }

                        else if ( (LA72_168 == NEWLINE) ) { s = 314; }

                        else if ( (LA72_168 == EXCLAMATION) ) { s = 315; }

                        else if ( (LA72_168 == CAP_W) && (synpred3_ILI())) { s = 225; }

                        else if ( (LA72_168 == SLASH) && (synpred3_ILI())) { s = 316; }
                         
                        input.Seek(index72_168);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 54. Example: LA(1) is WHITESPACE, giving 229.
                   	case 78 : 
                        int LA72_80 = input.LA(1);
                         
                        int index72_80 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_80 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_80 == WHITESPACE) ) { s = 229; }

                        else if ( (LA72_80 == NEWLINE) ) { s = 230; }

                        else if ( (LA72_80 == EXCLAMATION) ) { s = 231; }

                        else if ( (LA72_80 == CAP_W) && (synpred3_ILI())) { s = 112; }

                        else if ( (LA72_80 == SLASH) && (synpred3_ILI())) { s = 232; }
                         
                        input.Seek(index72_80);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 47's targets, with SEMICOLON first. Example: LA(1) is SLASH, giving 77
                   	// with no predicate.
                   	case 79 : 
                        int LA72_261 = input.LA(1);
                         
                        int index72_261 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_261 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_261 == WHITESPACE) ) { s = 74; }

                        else if ( (LA72_261 == NEWLINE) ) { s = 75; }

                        else if ( (LA72_261 == EXCLAMATION) ) { s = 76; }

                        else if ( (LA72_261 == STAR) && (synpred3_ILI())) { s = 78; }

                        else if ( (LA72_261 == SLASH) ) { s = 77; }
                         
                        input.Seek(index72_261);
                        if ( s >= 0 ) return s;
                        break;
                   	// Range variant of case 47. The separators go to 74 through 77, the CAP_A to
                   	// DIG_9 span with SEMICOLON and UNDERSCORE goes to 17, and STAR goes to 78
                   	// only under the predicate, tested last. Were STAR's type number inside the
                   	// CAP_A to DIG_9 span, the range branch would take it first.
                   	case 80 : 
                        int LA72_350 = input.LA(1);
                         
                        int index72_350 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_350 == WHITESPACE) ) { s = 74; }

                        else if ( (LA72_350 == NEWLINE) ) { s = 75; }

                        else if ( (LA72_350 == EXCLAMATION) ) { s = 76; }

                        else if ( (LA72_350 == SLASH) ) { s = 77; }

                        else if ( ((LA72_350 >= CAP_A && LA72_350 <= DIG_9) || LA72_350 == SEMICOLON || LA72_350 == UNDERSCORE) ) { s = 17; }

                        else if ( (LA72_350 == STAR) && (synpred3_ILI())) { s = 78; }
                         
                        input.Seek(index72_350);
                        if ( s >= 0 ) return s;
                        break;
                   	// A predicated STAR goes to 78, as in case 47. The separators go to 214, 215
                   	// and 216, and SLASH goes to 217 under the predicate. Cases 85, 90 and 95
                   	// share this mapping.
                   	case 81 : 
                        int LA72_345 = input.LA(1);
                         
                        int index72_345 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_345 == STAR) && (synpred3_ILI())) { s = 78; }

                        else if ( (LA72_345 == WHITESPACE) ) { s = 214; }

                        else if ( (LA72_345 == NEWLINE) ) { s = 215; }

                        else if ( (LA72_345 == SLASH) && (synpred3_ILI())) { s = 217; }

                        else if ( (LA72_345 == EXCLAMATION) ) { s = 216; }

                        else if ( (LA72_345 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_345);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 27, with SEMICOLON first. Example: LA(1) is NEWLINE, giving
                   	// 221.
                   	case 82 : 
                        int LA72_298 = input.LA(1);
                         
                        int index72_298 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_298 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_298 == WHITESPACE) ) { s = 220; }

                        else if ( (LA72_298 == NEWLINE) ) { s = 221; }

                        else if ( (LA72_298 == EXCLAMATION) ) { s = 222; }

                        else if ( (LA72_298 == CAP_W) && (synpred3_ILI())) { s = 257; }

                        else if ( (LA72_298 == SLASH) ) { s = 223; }
                         
                        input.Seek(index72_298);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 29. Example: LA(1) is SLASH, giving 183 unconditionally.
                   	case 83 : 
                        int LA72_176 = input.LA(1);
                         
                        int index72_176 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_176 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_176 == WHITESPACE) ) { s = 180; }

                        else if ( (LA72_176 == NEWLINE) ) { s = 181; }

                        else if ( (LA72_176 == EXCLAMATION) ) { s = 182; }

                        else if ( (LA72_176 == CAP_W) && (synpred3_ILI())) { s = 225; }

                        else if ( (LA72_176 == SLASH) ) { s = 183; }
                         
                        input.Seek(index72_176);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 28. Example: LA(1) is EXCLAMATION, giving 85.
                   	case 84 : 
                        int LA72_102 = input.LA(1);
                         
                        int index72_102 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_102 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_102 == WHITESPACE) ) { s = 83; }

                        else if ( (LA72_102 == NEWLINE) ) { s = 84; }

                        else if ( (LA72_102 == EXCLAMATION) ) { s = 85; }

                        else if ( (LA72_102 == CAP_W) && (synpred3_ILI())) { s = 112; }

                        else if ( (LA72_102 == SLASH) ) { s = 86; }
                         
                        input.Seek(index72_102);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 81. Example: LA(1) is STAR and synpred3_ILI holds, giving 78.
                   	case 85 : 
                        int LA72_88 = input.LA(1);
                         
                        int index72_88 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_88 == STAR) && (synpred3_ILI())) { s = 78; }

                        else if ( (LA72_88 == WHITESPACE) ) { s = 214; }

                        else if ( (LA72_88 == NEWLINE) ) { s = 215; }

                        else if ( (LA72_88 == SLASH) && (synpred3_ILI())) { s = 217; }

                        else if ( (LA72_88 == EXCLAMATION) ) { s = 216; }

                        else if ( (LA72_88 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_88);
                        if ( s >= 0 ) return s;
                        break;
                   	// Predicate-only like case 5, but with 11 on success; 11 is also where the
                   	// letter-dispatch cases send a predicated OPEN_BRACK. Failure gives 17, so
                   	// this case cannot end with -1.
                   	case 86 : 
                        int LA72_184 = input.LA(1);
                         
                        int index72_184 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (synpred3_ILI()) ) { s = 11; }

                        else if ( (true) ) { s = 17; }
                         
                        input.Seek(index72_184);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 45, with SEMICOLON after the separators. Example: LA(1) is a
                   	// digit token and the predicate holds, giving 159.
                   	case 87 : 
                        int LA72_285 = input.LA(1);
                         
                        int index72_285 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_285 == WHITESPACE) ) { s = 273; }

                        else if ( (LA72_285 == NEWLINE) ) { s = 274; }

                        else if ( (LA72_285 == EXCLAMATION) ) { s = 275; }

                        else if ( (LA72_285 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_285 == PLUS) && (synpred3_ILI())) { s = 157; }

                        else if ( (LA72_285 == MINUS) && (synpred3_ILI())) { s = 158; }

                        else if ( ((LA72_285 >= DIG_0 && LA72_285 <= DIG_9)) && (synpred3_ILI())) { s = 159; }

                        else if ( (LA72_285 == SLASH) && (synpred3_ILI())) { s = 276; }
                         
                        input.Seek(index72_285);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same targets as case 19, with SEMICOLON first. Example: LA(1) is SLASH,
                   	// giving 65 unconditionally.
                   	case 88 : 
                        int LA72_103 = input.LA(1);
                         
                        int index72_103 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_103 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_103 == WHITESPACE) ) { s = 63; }

                        else if ( (LA72_103 == NEWLINE) ) { s = 64; }

                        else if ( (LA72_103 == EXCLAMATION) ) { s = 66; }

                        else if ( (LA72_103 == PLUS) && (synpred3_ILI())) { s = 90; }

                        else if ( (LA72_103 == MINUS) && (synpred3_ILI())) { s = 91; }

                        else if ( ((LA72_103 >= DIG_0 && LA72_103 <= DIG_9)) && (synpred3_ILI())) { s = 92; }

                        else if ( (LA72_103 == SLASH) ) { s = 65; }
                         
                        input.Seek(index72_103);
                        if ( s >= 0 ) return s;
                        break;
                   	// The separators go to 164, 165 and 166, and SLASH goes to 167 without a
                   	// predicate. PLUS, MINUS and digits go to 203, 204 and 205 under the
                   	// predicate, as in case 9. Cases 91 and 105 share this mapping.
                   	case 89 : 
                        int LA72_180 = input.LA(1);
                         
                        int index72_180 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_180 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_180 == WHITESPACE) ) { s = 164; }

                        else if ( (LA72_180 == NEWLINE) ) { s = 165; }

                        else if ( (LA72_180 == EXCLAMATION) ) { s = 166; }

                        else if ( (LA72_180 == PLUS) && (synpred3_ILI())) { s = 203; }

                        else if ( (LA72_180 == MINUS) && (synpred3_ILI())) { s = 204; }

                        else if ( ((LA72_180 >= DIG_0 && LA72_180 <= DIG_9)) && (synpred3_ILI())) { s = 205; }

                        else if ( (LA72_180 == SLASH) ) { s = 167; }
                         
                        input.Seek(index72_180);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 81. Example: LA(1) is SLASH and the predicate fails, so s stays
                   	// -1.
                   	case 90 : 
                        int LA72_170 = input.LA(1);
                         
                        int index72_170 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_170 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_170 == WHITESPACE) ) { s = 214; }

                        else if ( (LA72_170 == NEWLINE) ) { s = 215; }

                        else if ( (LA72_170 == EXCLAMATION) ) { s = 216; }

                        else if ( (LA72_170 == STAR) && (synpred3_ILI())) { s = 78; }

                        else if ( (LA72_170 == SLASH) && (synpred3_ILI())) { s = 217; }
                         
                        input.Seek(index72_170);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 89's targets with the numeric tests first. Example: LA(1) is MINUS and
                   	// the predicate holds, giving 204.
                   	case 91 : 
                        int LA72_313 = input.LA(1);
                         
                        int index72_313 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_313 == PLUS) && (synpred3_ILI())) { s = 203; }

                        else if ( (LA72_313 == MINUS) && (synpred3_ILI())) { s = 204; }

                        else if ( ((LA72_313 >= DIG_0 && LA72_313 <= DIG_9)) && (synpred3_ILI())) { s = 205; }

                        else if ( (LA72_313 == WHITESPACE) ) { s = 164; }

                        else if ( (LA72_313 == NEWLINE) ) { s = 165; }

                        else if ( (LA72_313 == SLASH) ) { s = 167; }

                        else if ( (LA72_313 == EXCLAMATION) ) { s = 166; }

                        else if ( (LA72_313 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_313);
                        if ( s >= 0 ) return s;
                        break;
                   	// The separators go to 67, 68 and 70, and an unpredicated SLASH goes to 69.
                   	// PLUS, MINUS and digits go to 95, 96 and 97 under the predicate, as in case
                   	// 22. Cases 100 and 104 share this mapping.
                   	case 92 : 
                        int LA72_106 = input.LA(1);
                         
                        int index72_106 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_106 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_106 == WHITESPACE) ) { s = 67; }

                        else if ( (LA72_106 == NEWLINE) ) { s = 68; }

                        else if ( (LA72_106 == EXCLAMATION) ) { s = 70; }

                        else if ( (LA72_106 == PLUS) && (synpred3_ILI())) { s = 95; }

                        else if ( (LA72_106 == MINUS) && (synpred3_ILI())) { s = 96; }

                        else if ( ((LA72_106 >= DIG_0 && LA72_106 <= DIG_9)) && (synpred3_ILI())) { s = 97; }

                        else if ( (LA72_106 == SLASH) ) { s = 69; }
                         
                        input.Seek(index72_106);
                        if ( s >= 0 ) return s;
                        break;
                   	// The separators go to 168, 169 and 171, and an unpredicated SLASH goes to
                   	// 170. PLUS, MINUS and digits go to 208, 209 and 210 under the predicate, as
                   	// in case 18. Cases 108 and 109 share this mapping.
                   	case 93 : 
                        int LA72_186 = input.LA(1);
                         
                        int index72_186 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_186 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_186 == WHITESPACE) ) { s = 168; }

                        else if ( (LA72_186 == NEWLINE) ) { s = 169; }

                        else if ( (LA72_186 == EXCLAMATION) ) { s = 171; }

                        else if ( (LA72_186 == PLUS) && (synpred3_ILI())) { s = 208; }

                        else if ( (LA72_186 == MINUS) && (synpred3_ILI())) { s = 209; }

                        else if ( ((LA72_186 >= DIG_0 && LA72_186 <= DIG_9)) && (synpred3_ILI())) { s = 210; }

                        else if ( (LA72_186 == SLASH) ) { s = 170; }
                         
                        input.Seek(index72_186);
                        if ( s >= 0 ) return s;
                        break;
                   	// Letter dispatch with case 7's states. Example: LA(1) is CAP_G, giving 8; a
                   	// CAP_Z-like type inside CAP_W to LOW_Z would give 17.
                   	case 94 : 
                        int LA72_8 = input.LA(1);
                         
                        int index72_8 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_8 == CAP_C) ) { s = 5; }

                        else if ( (LA72_8 == WHITESPACE) ) { s = 1; }

                        else if ( (LA72_8 == NEWLINE) ) { s = 2; }

                        else if ( (LA72_8 == SLASH) ) { s = 3; }

                        else if ( (LA72_8 == EXCLAMATION) ) { s = 4; }

                        else if ( (LA72_8 == CAP_D) ) { s = 6; }

                        else if ( (LA72_8 == OPEN_SQ_BRACK) && (synpred3_ILI())) { s = 9; }

                        else if ( (LA72_8 == CAP_R) ) { s = 7; }

                        else if ( (LA72_8 == CAP_G) ) { s = 8; }

                        else if ( (LA72_8 == CAP_V) ) { s = 13; }

                        else if ( (LA72_8 == CAP_S) ) { s = 15; }

                        else if ( (LA72_8 == CAP_A) ) { s = 16; }

                        else if ( (LA72_8 == CAP_P) ) { s = 14; }

                        else if ( (LA72_8 == OPEN_BRACK) && (synpred3_ILI())) { s = 11; }

                        else if ( (LA72_8 == CAP_H) ) { s = 12; }

                        else if ( (LA72_8 == CAP_T) ) { s = 10; }

                        else if ( ((LA72_8 >= CAP_B && LA72_8 <= CAP_F) || (LA72_8 >= CAP_I && LA72_8 <= CAP_O) || LA72_8 == CAP_Q || LA72_8 == CAP_U || (LA72_8 >= CAP_W && LA72_8 <= LOW_Z)) ) { s = 17; }
                         
                        input.Seek(index72_8);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 81. Example: LA(1) is WHITESPACE, giving 214.
                   	case 95 : 
                        int LA72_192 = input.LA(1);
                         
                        int index72_192 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_192 == WHITESPACE) ) { s = 214; }

                        else if ( (LA72_192 == NEWLINE) ) { s = 215; }

                        else if ( (LA72_192 == EXCLAMATION) ) { s = 216; }

                        else if ( (LA72_192 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_192 == STAR) && (synpred3_ILI())) { s = 78; }

                        else if ( (LA72_192 == SLASH) && (synpred3_ILI())) { s = 217; }
                         
                        input.Seek(index72_192);
                        if ( s >= 0 ) return s;
                        break;
                   	// The separators go to 102, 103 and 104, and an unpredicated SLASH goes to
                   	// 105. PLUS, MINUS and digits go to 134, 135 and 136 under the predicate, as
                   	// in case 14. Cases 106 and 107 share this mapping.
                   	case 96 : 
                        int LA72_105 = input.LA(1);
                         
                        int index72_105 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_105 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_105 == WHITESPACE) ) { s = 102; }

                        else if ( (LA72_105 == NEWLINE) ) { s = 103; }

                        else if ( (LA72_105 == EXCLAMATION) ) { s = 104; }

                        else if ( (LA72_105 == PLUS) && (synpred3_ILI())) { s = 134; }

                        else if ( (LA72_105 == MINUS) && (synpred3_ILI())) { s = 135; }

                        else if ( ((LA72_105 >= DIG_0 && LA72_105 <= DIG_9)) && (synpred3_ILI())) { s = 136; }

                        else if ( (LA72_105 == SLASH) ) { s = 105; }
                         
                        input.Seek(index72_105);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 0. Example: LA(1) is SLASH, giving 336 unconditionally.
                   	case 97 : 
                        int LA72_238 = input.LA(1);
                         
                        int index72_238 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_238 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_238 == WHITESPACE) ) { s = 333; }

                        else if ( (LA72_238 == NEWLINE) ) { s = 334; }

                        else if ( (LA72_238 == EXCLAMATION) ) { s = 335; }

                        else if ( (LA72_238 == OPEN_BRACK) && (synpred3_ILI())) { s = 337; }

                        else if ( (LA72_238 == SLASH) ) { s = 336; }
                         
                        input.Seek(index72_238);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 1. Example: LA(1) is OPEN_BRACK and the predicate holds, giving
                   	// 321.
                   	case 98 : 
                        int LA72_217 = input.LA(1);
                         
                        int index72_217 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_217 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_217 == WHITESPACE) ) { s = 317; }

                        else if ( (LA72_217 == NEWLINE) ) { s = 318; }

                        else if ( (LA72_217 == EXCLAMATION) ) { s = 319; }

                        else if ( (LA72_217 == OPEN_BRACK) && (synpred3_ILI())) { s = 321; }

                        else if ( (LA72_217 == SLASH) ) { s = 320; }
                         
                        input.Seek(index72_217);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 2's targets, with OPEN_BRACK tested first. Example: LA(1) is
                   	// EXCLAMATION, giving 235.
                   	case 99 : 
                        int LA72_286 = input.LA(1);
                         
                        int index72_286 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_286 == OPEN_BRACK) && (synpred3_ILI())) { s = 237; }

                        else if ( (LA72_286 == WHITESPACE) ) { s = 233; }

                        else if ( (LA72_286 == NEWLINE) ) { s = 234; }

                        else if ( (LA72_286 == SLASH) ) { s = 236; }

                        else if ( (LA72_286 == EXCLAMATION) ) { s = 235; }

                        else if ( (LA72_286 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_286);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 92. Example: LA(1) is NEWLINE, giving 68.
                   	case 100 : 
                        int LA72_108 = input.LA(1);
                         
                        int index72_108 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_108 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_108 == WHITESPACE) ) { s = 67; }

                        else if ( (LA72_108 == NEWLINE) ) { s = 68; }

                        else if ( (LA72_108 == EXCLAMATION) ) { s = 70; }

                        else if ( (LA72_108 == PLUS) && (synpred3_ILI())) { s = 95; }

                        else if ( (LA72_108 == MINUS) && (synpred3_ILI())) { s = 96; }

                        else if ( ((LA72_108 >= DIG_0 && LA72_108 <= DIG_9)) && (synpred3_ILI())) { s = 97; }

                        else if ( (LA72_108 == SLASH) ) { s = 69; }
                         
                        input.Seek(index72_108);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 0. Example: LA(1) is OPEN_BRACK and the predicate fails, so s
                   	// stays -1.
                   	case 101 : 
                        int LA72_288 = input.LA(1);
                         
                        int index72_288 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_288 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_288 == WHITESPACE) ) { s = 333; }

                        else if ( (LA72_288 == NEWLINE) ) { s = 334; }

                        else if ( (LA72_288 == EXCLAMATION) ) { s = 335; }

                        else if ( (LA72_288 == OPEN_BRACK) && (synpred3_ILI())) { s = 337; }

                        else if ( (LA72_288 == SLASH) ) { s = 336; }
                         
                        input.Seek(index72_288);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 1. Example: LA(1) is WHITESPACE, giving 317.
                   	case 102 : 
                        int LA72_264 = input.LA(1);
                         
                        int index72_264 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_264 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_264 == WHITESPACE) ) { s = 317; }

                        else if ( (LA72_264 == NEWLINE) ) { s = 318; }

                        else if ( (LA72_264 == EXCLAMATION) ) { s = 319; }

                        else if ( (LA72_264 == OPEN_BRACK) && (synpred3_ILI())) { s = 321; }

                        else if ( (LA72_264 == SLASH) ) { s = 320; }
                         
                        input.Seek(index72_264);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 99. Example: LA(1) is SLASH, giving 236.
                   	case 103 : 
                        int LA72_304 = input.LA(1);
                         
                        int index72_304 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_304 == OPEN_BRACK) && (synpred3_ILI())) { s = 237; }

                        else if ( (LA72_304 == WHITESPACE) ) { s = 233; }

                        else if ( (LA72_304 == NEWLINE) ) { s = 234; }

                        else if ( (LA72_304 == SLASH) ) { s = 236; }

                        else if ( (LA72_304 == EXCLAMATION) ) { s = 235; }

                        else if ( (LA72_304 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_304);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 92. Example: LA(1) is PLUS and the predicate holds, giving 95.
                   	case 104 : 
                        int LA72_316 = input.LA(1);
                         
                        int index72_316 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_316 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_316 == WHITESPACE) ) { s = 67; }

                        else if ( (LA72_316 == NEWLINE) ) { s = 68; }

                        else if ( (LA72_316 == EXCLAMATION) ) { s = 70; }

                        else if ( (LA72_316 == PLUS) && (synpred3_ILI())) { s = 95; }

                        else if ( (LA72_316 == MINUS) && (synpred3_ILI())) { s = 96; }

                        else if ( ((LA72_316 >= DIG_0 && LA72_316 <= DIG_9)) && (synpred3_ILI())) { s = 97; }

                        else if ( (LA72_316 == SLASH) ) { s = 69; }
                         
                        input.Seek(index72_316);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 89. Example: LA(1) is SLASH, giving 167.
                   	case 105 : 
                        int LA72_58 = input.LA(1);
                         
                        int index72_58 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_58 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_58 == WHITESPACE) ) { s = 164; }

                        else if ( (LA72_58 == NEWLINE) ) { s = 165; }

                        else if ( (LA72_58 == EXCLAMATION) ) { s = 166; }

                        else if ( (LA72_58 == PLUS) && (synpred3_ILI())) { s = 203; }

                        else if ( (LA72_58 == MINUS) && (synpred3_ILI())) { s = 204; }

                        else if ( ((LA72_58 >= DIG_0 && LA72_58 <= DIG_9)) && (synpred3_ILI())) { s = 205; }

                        else if ( (LA72_58 == SLASH) ) { s = 167; }
                         
                        input.Seek(index72_58);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 96. Example: LA(1) is EXCLAMATION, giving 104.
                   	case 106 : 
                        int LA72_107 = input.LA(1);
                         
                        int index72_107 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_107 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_107 == WHITESPACE) ) { s = 102; }

                        else if ( (LA72_107 == NEWLINE) ) { s = 103; }

                        else if ( (LA72_107 == EXCLAMATION) ) { s = 104; }

                        else if ( (LA72_107 == PLUS) && (synpred3_ILI())) { s = 134; }

                        else if ( (LA72_107 == MINUS) && (synpred3_ILI())) { s = 135; }

                        else if ( ((LA72_107 >= DIG_0 && LA72_107 <= DIG_9)) && (synpred3_ILI())) { s = 136; }

                        else if ( (LA72_107 == SLASH) ) { s = 105; }
                         
                        input.Seek(index72_107);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 96's targets with the numeric tests first. Example: LA(1) is a digit
                   	// token and the predicate fails; no other branch accepts digits, so the result
                   	// is -1.
                   	case 107 : 
                        int LA72_259 = input.LA(1);
                         
                        int index72_259 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_259 == PLUS) && (synpred3_ILI())) { s = 134; }

                        else if ( (LA72_259 == MINUS) && (synpred3_ILI())) { s = 135; }

                        else if ( ((LA72_259 >= DIG_0 && LA72_259 <= DIG_9)) && (synpred3_ILI())) { s = 136; }

                        else if ( (LA72_259 == WHITESPACE) ) { s = 102; }

                        else if ( (LA72_259 == NEWLINE) ) { s = 103; }

                        else if ( (LA72_259 == SLASH) ) { s = 105; }

                        else if ( (LA72_259 == EXCLAMATION) ) { s = 104; }

                        else if ( (LA72_259 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_259);
                        if ( s >= 0 ) return s;
                        break;
                   	// Same as case 93. Example: LA(1) is WHITESPACE, giving 168.
                   	case 108 : 
                        int LA72_267 = input.LA(1);
                         
                        int index72_267 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_267 == SEMICOLON) ) { s = 17; }

                        else if ( (LA72_267 == WHITESPACE) ) { s = 168; }

                        else if ( (LA72_267 == NEWLINE) ) { s = 169; }

                        else if ( (LA72_267 == EXCLAMATION) ) { s = 171; }

                        else if ( (LA72_267 == PLUS) && (synpred3_ILI())) { s = 208; }

                        else if ( (LA72_267 == MINUS) && (synpred3_ILI())) { s = 209; }

                        else if ( ((LA72_267 >= DIG_0 && LA72_267 <= DIG_9)) && (synpred3_ILI())) { s = 210; }

                        else if ( (LA72_267 == SLASH) ) { s = 170; }
                         
                        input.Seek(index72_267);
                        if ( s >= 0 ) return s;
                        break;
                   	// Case 93's targets with the numeric tests first. Example: LA(1) is SEMICOLON,
                   	// the last test, giving 17.
                   	case 109 : 
                        int LA72_83 = input.LA(1);
                         
                        int index72_83 = input.Index;
                        input.Rewind();
                        s = -1;
                        if ( (LA72_83 == PLUS) && (synpred3_ILI())) { s = 208; }

                        else if ( (LA72_83 == MINUS) && (synpred3_ILI())) { s = 209; }

                        else if ( ((LA72_83 >= DIG_0 && LA72_83 <= DIG_9)) && (synpred3_ILI())) { s = 210; }

                        else if ( (LA72_83 == WHITESPACE) ) { s = 168; }

                        else if ( (LA72_83 == NEWLINE) ) { s = 169; }

                        else if ( (LA72_83 == SLASH) ) { s = 170; }

                        else if ( (LA72_83 == EXCLAMATION) ) { s = 171; }

                        else if ( (LA72_83 == SEMICOLON) ) { s = 17; }
                         
                        input.Seek(index72_83);
                        if ( s >= 0 ) return s;
                        break;
                }
                // During backtracking (state.backtracking above zero), failure is signalled
                // quietly: state.failed is set and -1 is returned, with no exception and no call
                // to dfa.Error, so the caller can react to state.failed instead.
                if (state.backtracking > 0) {state.failed = true; return -1;}
                // Outside backtracking, the exception records the DFA's description, decision
                // number 72, the original special state _s and the stream. For a case that fell
                // through, the stream's position is the one its Seek restored.
                NoViableAltException nvae72 =
                    new NoViableAltException(dfa.Description, 72, _s, input);
                // dfa.Error receives the exception before it is thrown, so the DFA's error hook
                // runs first; the throw then ends prediction for this decision.
                dfa.Error(nvae72);
                throw nvae72;
        }
    }
}
