/*
 * Resolves the special states of the parser's lookahead DFA for decision 65, where the next state
 * cannot be picked from the token alone because some moves also depend on the syntactic predicate
 * synpred2_ILI. The DFA calls DFA65_SpecialStateTransition with a special-state number. Each case
 * peeks at the next token type, rewinds the stream, tests the token and sometimes the predicate,
 * then seeks back to where it peeked and returns the chosen target state. When no move applies,
 * the method either signals failure to an enclosing backtrack or reports and throws a
 * NoViableAltException. It shares the token stream's position and the parser's state.backtracking
 * and state.failed fields with the rest of the parser.
 */
using System;

using Antlr.Runtime;
using Hashtable = System.Collections.Hashtable;


namespace BELDERIX.IM.CH.InterlisImport.ILI 
{
	public partial class ILIParser : Parser
	{
		/// <summary>
		/// s selects one of the switch cases 0 to 18, and any other value goes straight to the
		/// failure handling after the switch. The return value is the DFA state to move to. A value
		/// of -1 is returned only while backtracking; otherwise a case that finds no move ends in
		/// an exception.
		/// </summary>
		protected internal int DFA65_SpecialStateTransition(DFA dfa, int s, IIntStream _input) {
				// The cast assumes the DFA is driven by a token stream, so LA(1) yields the
				// token-type constants that the tests below compare against.
				ITokenStream input = (ITokenStream) _input;
			// The incoming special-state number is kept because s is reused for the result and
			// reset to -1 in every case. The exception at the end must report the state the DFA
			// was in, not -1.
			int _s = s;
			switch ( s )
			{
					case 0 :
						// The token type is captured before Rewind moves the stream, because after
						// the rewind LA(1) would look at a different token.
						int LA65_23 = input.LA(1);
						 
						// The peek position is saved so that Seek can restore it after the
						// predicate has run. Without this, the DFA would carry on from the rewound
						// position.
						int index65_23 = input.Index;
						// Rewind returns the stream to its most recent mark, so synpred2_ILI is
						// evaluated from that marked position rather than from the token just
						// peeked.
						input.Rewind();
						// -1 means that no transition has been chosen. It survives only if no
						// branch matches, which sends control to the error handling after the
						// switch.
						s = -1;
						// The first branch whose test holds wins. Because && short-circuits,
						// synpred2_ILI runs only when the token type already matches. A matching
						// type whose predicate fails leaves s at -1, since every other branch
						// tests a different type. For example, WHITESPACE gives 57 without calling
						// the predicate, while CAP_R with the predicate false gives -1. The letter
						// range tests compare numeric token types, so they depend on the declared
						// numeric order of the CAP_B to LOW_Z constants.
						if ( (LA65_23 == CAP_R) && (synpred2_ILI()) ) { s = 39; }
						else if ( (LA65_23 == CAP_G) && (synpred2_ILI()) ) { s = 40; }
						else if ( (LA65_23 == CAP_D) && (synpred2_ILI()) ) { s = 41; }
						else if ( (LA65_23 == WHITESPACE) ) { s = 57; }
						else if ( (LA65_23 == NEWLINE) ) { s = 58; }
						else if ( (LA65_23 == SLASH) && (synpred2_ILI()) ) { s = 59; }
						else if ( (LA65_23 == EXCLAMATION) ) { s = 60; }
						else if ( (LA65_23 == CAP_V) && (synpred2_ILI()) ) { s = 42; }
						else if ( (LA65_23 == OPEN_SQ_BRACK) && (synpred2_ILI()) ) { s = 29; }
						else if ( (LA65_23 == CAP_P) && (synpred2_ILI()) ) { s = 43; }
						else if ( (LA65_23 == CAP_C) && (synpred2_ILI()) ) { s = 44; }
						else if ( (LA65_23 == OPEN_BRACK) && (synpred2_ILI()) ) { s = 31; }
						else if ( (LA65_23 == CAP_H) && (synpred2_ILI()) ) { s = 45; }
						else if ( (LA65_23 == CAP_S) && (synpred2_ILI()) ) { s = 46; }
						else if ( (LA65_23 == CAP_A) && (synpred2_ILI()) ) { s = 47; }
						else if ( (LA65_23 == SEMICOLON) ) { s = 6; }
						else if ( (LA65_23 == MINUS) && (synpred2_ILI()) ) { s = 38; }
						else if ( (LA65_23 == CAP_T) && (synpred2_ILI()) ) { s = 48; }
						else if ( (LA65_23 == CAP_B || (LA65_23 >= CAP_E && LA65_23 <= CAP_F) || (LA65_23 >= CAP_I && LA65_23 <= CAP_O) || LA65_23 == CAP_Q || LA65_23 == CAP_U || (LA65_23 >= CAP_W && LA65_23 <= LOW_Z)) && (synpred2_ILI()) ) { s = 49; }
				// Seek runs for every outcome, -1 included, so the stream is back at the peek
				// index both when a state is returned and when the error path builds its
				// exception.
				input.Seek(index65_23);
				// Only a non-negative target is returned; the break sends a -1 to the shared
				// failure handling after the switch.
				if ( s >= 0 ) return s;
				break;

					case 1 :
						int LA65_28 = input.LA(1);
						 
						int index65_28 = input.Index;
						input.Rewind();
						s = -1;
						// The token tests and targets are the same as in case 0, only in a
						// different order. Each token type appears once, so the order affects only
						// how many comparisons and predicate calls run before a match.
						if ( (LA65_28 == OPEN_BRACK) && (synpred2_ILI()) ) { s = 31; }
						else if ( (LA65_28 == WHITESPACE) ) { s = 57; }
						else if ( (LA65_28 == NEWLINE) ) { s = 58; }
						else if ( (LA65_28 == SLASH) && (synpred2_ILI()) ) { s = 59; }
						else if ( (LA65_28 == EXCLAMATION) ) { s = 60; }
						else if ( (LA65_28 == CAP_P) && (synpred2_ILI()) ) { s = 43; }
						else if ( (LA65_28 == MINUS) && (synpred2_ILI()) ) { s = 38; }
						else if ( (LA65_28 == OPEN_SQ_BRACK) && (synpred2_ILI()) ) { s = 29; }
						else if ( (LA65_28 == CAP_C) && (synpred2_ILI()) ) { s = 44; }
						else if ( (LA65_28 == CAP_R) && (synpred2_ILI()) ) { s = 39; }
						else if ( (LA65_28 == CAP_G) && (synpred2_ILI()) ) { s = 40; }
						else if ( (LA65_28 == CAP_D) && (synpred2_ILI()) ) { s = 41; }
						else if ( (LA65_28 == CAP_V) && (synpred2_ILI()) ) { s = 42; }
						else if ( (LA65_28 == CAP_T) && (synpred2_ILI()) ) { s = 48; }
						else if ( (LA65_28 == CAP_S) && (synpred2_ILI()) ) { s = 46; }
						else if ( (LA65_28 == CAP_A) && (synpred2_ILI()) ) { s = 47; }
						else if ( (LA65_28 == CAP_H) && (synpred2_ILI()) ) { s = 45; }
						else if ( (LA65_28 == SEMICOLON) ) { s = 6; }
						else if ( (LA65_28 == CAP_B || (LA65_28 >= CAP_E && LA65_28 <= CAP_F) || (LA65_28 >= CAP_I && LA65_28 <= CAP_O) || LA65_28 == CAP_Q || LA65_28 == CAP_U || (LA65_28 >= CAP_W && LA65_28 <= LOW_Z)) && (synpred2_ILI()) ) { s = 49; }
				input.Seek(index65_28);
				if ( s >= 0 ) return s;
				break;

					case 2 :
						int LA65_72 = input.LA(1);
						 
						int index65_72 = input.Index;
						input.Rewind();
						s = -1;
						// This case never looks at the peeked token. The result is 49 when
						// synpred2_ILI succeeds and 6 otherwise, so s cannot stay -1 and the case
						// never reaches the error path. Cases 3, 4, 5, 7, 11, 12, 13, 15, 17 and
						// 18 follow the same two-way pattern.
						if ( (synpred2_ILI()) ) { s = 49; }
						else if ( (true) ) { s = 6; }
				input.Seek(index65_72);
				if ( s >= 0 ) return s;
				break;

					case 3 :
						int LA65_94 = input.LA(1);
						 
						int index65_94 = input.Index;
						input.Rewind();
						s = -1;
						if ( (synpred2_ILI()) ) { s = 49; }
						else if ( (true) ) { s = 6; }
				input.Seek(index65_94);
				if ( s >= 0 ) return s;
				break;

					case 4 :
						int LA65_110 = input.LA(1);
						 
						int index65_110 = input.Index;
						input.Rewind();
						s = -1;
						if ( (synpred2_ILI()) ) { s = 49; }
						else if ( (true) ) { s = 6; }
				input.Seek(index65_110);
				if ( s >= 0 ) return s;
				break;

					case 5 :
						int LA65_119 = input.LA(1);
						 
						int index65_119 = input.Index;
						input.Rewind();
						s = -1;
						if ( (synpred2_ILI()) ) { s = 49; }
						else if ( (true) ) { s = 6; }
				input.Seek(index65_119);
				if ( s >= 0 ) return s;
				break;

					case 6 :
						int LA65_1 = input.LA(1);
						 
						int index65_1 = input.Index;
						input.Rewind();
						s = -1;
						// Unlike case 0, whitespace, newline, slash and exclamation lead to 21,
						// 22, 23 and 24. SLASH is taken here without calling synpred2_ILI, whereas
						// case 0 requires the predicate before moving to 59. SEMICOLON is tested
						// first and goes to 6 unconditionally.
						if ( (LA65_1 == SEMICOLON) ) { s = 6; }
						else if ( (LA65_1 == WHITESPACE) ) { s = 21; }
						else if ( (LA65_1 == NEWLINE) ) { s = 22; }
						else if ( (LA65_1 == EXCLAMATION) ) { s = 24; }
						else if ( (LA65_1 == CAP_T) && (synpred2_ILI()) ) { s = 48; }
						else if ( (LA65_1 == SLASH) ) { s = 23; }
						else if ( (LA65_1 == CAP_D) && (synpred2_ILI()) ) { s = 41; }
						else if ( (LA65_1 == CAP_R) && (synpred2_ILI()) ) { s = 39; }
						else if ( (LA65_1 == CAP_G) && (synpred2_ILI()) ) { s = 40; }
						else if ( (LA65_1 == CAP_V) && (synpred2_ILI()) ) { s = 42; }
						else if ( (LA65_1 == OPEN_SQ_BRACK) && (synpred2_ILI()) ) { s = 29; }
						else if ( (LA65_1 == CAP_H) && (synpred2_ILI()) ) { s = 45; }
						else if ( (LA65_1 == CAP_C) && (synpred2_ILI()) ) { s = 44; }
						else if ( (LA65_1 == OPEN_BRACK) && (synpred2_ILI()) ) { s = 31; }
						else if ( (LA65_1 == CAP_S) && (synpred2_ILI()) ) { s = 46; }
						else if ( (LA65_1 == CAP_A) && (synpred2_ILI()) ) { s = 47; }
						else if ( (LA65_1 == CAP_P) && (synpred2_ILI()) ) { s = 43; }
						else if ( (LA65_1 == CAP_B || (LA65_1 >= CAP_E && LA65_1 <= CAP_F) || (LA65_1 >= CAP_I && LA65_1 <= CAP_O) || LA65_1 == CAP_Q || LA65_1 == CAP_U || (LA65_1 >= CAP_W && LA65_1 <= LOW_Z)) && (synpred2_ILI()) ) { s = 49; }
						else if ( (LA65_1 == MINUS) && (synpred2_ILI()) ) { s = 38; }
				input.Seek(index65_1);
				if ( s >= 0 ) return s;
				break;

					case 7 :
						int LA65_53 = input.LA(1);
						 
						int index65_53 = input.Index;
						input.Rewind();
						s = -1;
						if ( (synpred2_ILI()) ) { s = 49; }
						else if ( (true) ) { s = 6; }
				input.Seek(index65_53);
				if ( s >= 0 ) return s;
				break;

					case 8 :
						int LA65_2 = input.LA(1);
						 
						int index65_2 = input.Index;
						input.Rewind();
						s = -1;
						// Uses the same unpredicated 21 to 24 targets as case 6 for whitespace,
						// newline, slash and exclamation. Every letter, bracket and MINUS still
						// needs synpred2_ILI.
						if ( (LA65_2 == CAP_R) && (synpred2_ILI()) ) { s = 39; }
						else if ( (LA65_2 == CAP_G) && (synpred2_ILI()) ) { s = 40; }
						else if ( (LA65_2 == CAP_D) && (synpred2_ILI()) ) { s = 41; }
						else if ( (LA65_2 == WHITESPACE) ) { s = 21; }
						else if ( (LA65_2 == NEWLINE) ) { s = 22; }
						else if ( (LA65_2 == SLASH) ) { s = 23; }
						else if ( (LA65_2 == EXCLAMATION) ) { s = 24; }
						else if ( (LA65_2 == CAP_V) && (synpred2_ILI()) ) { s = 42; }
						else if ( (LA65_2 == CAP_T) && (synpred2_ILI()) ) { s = 48; }
						else if ( (LA65_2 == SEMICOLON) ) { s = 6; }
						else if ( (LA65_2 == CAP_C) && (synpred2_ILI()) ) { s = 44; }
						else if ( (LA65_2 == CAP_P) && (synpred2_ILI()) ) { s = 43; }
						else if ( (LA65_2 == OPEN_SQ_BRACK) && (synpred2_ILI()) ) { s = 29; }
						else if ( (LA65_2 == OPEN_BRACK) && (synpred2_ILI()) ) { s = 31; }
						else if ( (LA65_2 == CAP_H) && (synpred2_ILI()) ) { s = 45; }
						else if ( (LA65_2 == CAP_S) && (synpred2_ILI()) ) { s = 46; }
						else if ( (LA65_2 == CAP_A) && (synpred2_ILI()) ) { s = 47; }
						else if ( (LA65_2 == CAP_B || (LA65_2 >= CAP_E && LA65_2 <= CAP_F) || (LA65_2 >= CAP_I && LA65_2 <= CAP_O) || LA65_2 == CAP_Q || LA65_2 == CAP_U || (LA65_2 >= CAP_W && LA65_2 <= LOW_Z)) && (synpred2_ILI()) ) { s = 49; }
						else if ( (LA65_2 == MINUS) && (synpred2_ILI()) ) { s = 38; }
				input.Seek(index65_2);
				if ( s >= 0 ) return s;
				break;

					case 9 :
						int LA65_3 = input.LA(1);
						 
						int index65_3 = input.Index;
						input.Rewind();
						s = -1;
						// Matches case 0 in its targets, with SLASH gated by the predicate for 59,
						// but tests SEMICOLON first.
						if ( (LA65_3 == SEMICOLON) ) { s = 6; }
						else if ( (LA65_3 == WHITESPACE) ) { s = 57; }
						else if ( (LA65_3 == NEWLINE) ) { s = 58; }
						else if ( (LA65_3 == EXCLAMATION) ) { s = 60; }
						else if ( (LA65_3 == CAP_T) && (synpred2_ILI()) ) { s = 48; }
						else if ( (LA65_3 == SLASH) && (synpred2_ILI()) ) { s = 59; }
						else if ( (LA65_3 == CAP_D) && (synpred2_ILI()) ) { s = 41; }
						else if ( (LA65_3 == CAP_R) && (synpred2_ILI()) ) { s = 39; }
						else if ( (LA65_3 == CAP_G) && (synpred2_ILI()) ) { s = 40; }
						else if ( (LA65_3 == CAP_V) && (synpred2_ILI()) ) { s = 42; }
						else if ( (LA65_3 == OPEN_SQ_BRACK) && (synpred2_ILI()) ) { s = 29; }
						else if ( (LA65_3 == CAP_H) && (synpred2_ILI()) ) { s = 45; }
						else if ( (LA65_3 == CAP_C) && (synpred2_ILI()) ) { s = 44; }
						else if ( (LA65_3 == OPEN_BRACK) && (synpred2_ILI()) ) { s = 31; }
						else if ( (LA65_3 == CAP_S) && (synpred2_ILI()) ) { s = 46; }
						else if ( (LA65_3 == CAP_A) && (synpred2_ILI()) ) { s = 47; }
						else if ( (LA65_3 == CAP_P) && (synpred2_ILI()) ) { s = 43; }
						else if ( (LA65_3 == CAP_B || (LA65_3 >= CAP_E && LA65_3 <= CAP_F) || (LA65_3 >= CAP_I && LA65_3 <= CAP_O) || LA65_3 == CAP_Q || LA65_3 == CAP_U || (LA65_3 >= CAP_W && LA65_3 <= LOW_Z)) && (synpred2_ILI()) ) { s = 49; }
						else if ( (LA65_3 == MINUS) && (synpred2_ILI()) ) { s = 38; }
				input.Seek(index65_3);
				if ( s >= 0 ) return s;
				break;

					case 10 :
						int LA65_4 = input.LA(1);
						 
						int index65_4 = input.Index;
						input.Rewind();
						s = -1;
						// This is the only case where letters move without the predicate. CAP_C,
						// CAP_D, CAP_R, CAP_G, CAP_T, CAP_H, CAP_V, CAP_P, CAP_S and CAP_A each go
						// to their own state from 25 to 36, and the remaining letter range goes to
						// 37. Only OPEN_SQ_BRACK, OPEN_BRACK and MINUS still call synpred2_ILI.
						// Digits, SEMICOLON and UNDERSCORE go straight to 6, so a digit ends in 6
						// here but in -1 in the other token-testing cases.
						if ( (LA65_4 == WHITESPACE) ) { s = 21; }
						else if ( (LA65_4 == NEWLINE) ) { s = 22; }
						else if ( (LA65_4 == SLASH) ) { s = 23; }
						else if ( (LA65_4 == EXCLAMATION) ) { s = 24; }
						else if ( (LA65_4 == CAP_C) ) { s = 25; }
						else if ( (LA65_4 == CAP_D) ) { s = 26; }
						else if ( (LA65_4 == CAP_R) ) { s = 27; }
						else if ( (LA65_4 == CAP_G) ) { s = 28; }
						else if ( (LA65_4 == OPEN_SQ_BRACK) && (synpred2_ILI()) ) { s = 29; }
						else if ( (LA65_4 == CAP_T) ) { s = 30; }
						else if ( (LA65_4 == OPEN_BRACK) && (synpred2_ILI()) ) { s = 31; }
						else if ( (LA65_4 == CAP_H) ) { s = 32; }
						else if ( (LA65_4 == CAP_V) ) { s = 33; }
						else if ( (LA65_4 == CAP_P) ) { s = 34; }
						else if ( (LA65_4 == CAP_S) ) { s = 35; }
						else if ( (LA65_4 == CAP_A) ) { s = 36; }
						else if ( (LA65_4 == CAP_B || (LA65_4 >= CAP_E && LA65_4 <= CAP_F) || (LA65_4 >= CAP_I && LA65_4 <= CAP_O) || LA65_4 == CAP_Q || LA65_4 == CAP_U || (LA65_4 >= CAP_W && LA65_4 <= LOW_Z)) ) { s = 37; }
						else if ( (LA65_4 == MINUS) && (synpred2_ILI()) ) { s = 38; }
						else if ( ((LA65_4 >= DIG_0 && LA65_4 <= DIG_9) || LA65_4 == SEMICOLON || LA65_4 == UNDERSCORE) ) { s = 6; }
				input.Seek(index65_4);
				if ( s >= 0 ) return s;
				break;

					case 11 :
						int LA65_5 = input.LA(1);
						 
						int index65_5 = input.Index;
						input.Rewind();
						s = -1;
						if ( (synpred2_ILI()) ) { s = 49; }
						else if ( (true) ) { s = 6; }
				input.Seek(index65_5);
				if ( s >= 0 ) return s;
				break;

					case 12 :
						int LA65_36 = input.LA(1);
						 
						int index65_36 = input.Index;
						input.Rewind();
						s = -1;
						if ( (synpred2_ILI()) ) { s = 49; }
						else if ( (true) ) { s = 6; }
				input.Seek(index65_36);
				if ( s >= 0 ) return s;
				break;

					case 13 :
						int LA65_66 = input.LA(1);
						 
						int index65_66 = input.Index;
						input.Rewind();
						s = -1;
						if ( (synpred2_ILI()) ) { s = 49; }
						else if ( (true) ) { s = 6; }
				input.Seek(index65_66);
				if ( s >= 0 ) return s;
				break;

					case 14 :
						int LA65_6 = input.LA(1);
						 
						int index65_6 = input.Index;
						input.Rewind();
						s = -1;
						// Same targets as case 0: 57 to 60 for the whitespace-like tokens, with
						// SLASH gated by the predicate.
						if ( (LA65_6 == CAP_R) && (synpred2_ILI()) ) { s = 39; }
						else if ( (LA65_6 == CAP_G) && (synpred2_ILI()) ) { s = 40; }
						else if ( (LA65_6 == CAP_D) && (synpred2_ILI()) ) { s = 41; }
						else if ( (LA65_6 == WHITESPACE) ) { s = 57; }
						else if ( (LA65_6 == NEWLINE) ) { s = 58; }
						else if ( (LA65_6 == SLASH) && (synpred2_ILI()) ) { s = 59; }
						else if ( (LA65_6 == EXCLAMATION) ) { s = 60; }
						else if ( (LA65_6 == CAP_V) && (synpred2_ILI()) ) { s = 42; }
						else if ( (LA65_6 == CAP_T) && (synpred2_ILI()) ) { s = 48; }
						else if ( (LA65_6 == SEMICOLON) ) { s = 6; }
						else if ( (LA65_6 == CAP_C) && (synpred2_ILI()) ) { s = 44; }
						else if ( (LA65_6 == CAP_P) && (synpred2_ILI()) ) { s = 43; }
						else if ( (LA65_6 == OPEN_SQ_BRACK) && (synpred2_ILI()) ) { s = 29; }
						else if ( (LA65_6 == OPEN_BRACK) && (synpred2_ILI()) ) { s = 31; }
						else if ( (LA65_6 == CAP_H) && (synpred2_ILI()) ) { s = 45; }
						else if ( (LA65_6 == CAP_S) && (synpred2_ILI()) ) { s = 46; }
						else if ( (LA65_6 == CAP_A) && (synpred2_ILI()) ) { s = 47; }
						else if ( (LA65_6 == CAP_B || (LA65_6 >= CAP_E && LA65_6 <= CAP_F) || (LA65_6 >= CAP_I && LA65_6 <= CAP_O) || LA65_6 == CAP_Q || LA65_6 == CAP_U || (LA65_6 >= CAP_W && LA65_6 <= LOW_Z)) && (synpred2_ILI()) ) { s = 49; }
						else if ( (LA65_6 == MINUS) && (synpred2_ILI()) ) { s = 38; }
				input.Seek(index65_6);
				if ( s >= 0 ) return s;
				break;

					case 15 :
						int LA65_7 = input.LA(1);
						 
						int index65_7 = input.Index;
						input.Rewind();
						s = -1;
						if ( (synpred2_ILI()) ) { s = 49; }
						else if ( (true) ) { s = 6; }
				input.Seek(index65_7);
				if ( s >= 0 ) return s;
				break;

					case 16 :
						int LA65_78 = input.LA(1);
						 
						int index65_78 = input.Index;
						input.Rewind();
						s = -1;
						// Follows case 8 in taking whitespace, newline, slash and exclamation to
						// 21 to 24 without the predicate, while every other listed token needs
						// synpred2_ILI.
						if ( (LA65_78 == CAP_R) && (synpred2_ILI()) ) { s = 39; }
						else if ( (LA65_78 == CAP_G) && (synpred2_ILI()) ) { s = 40; }
						else if ( (LA65_78 == CAP_D) && (synpred2_ILI()) ) { s = 41; }
						else if ( (LA65_78 == WHITESPACE) ) { s = 21; }
						else if ( (LA65_78 == NEWLINE) ) { s = 22; }
						else if ( (LA65_78 == SLASH) ) { s = 23; }
						else if ( (LA65_78 == EXCLAMATION) ) { s = 24; }
						else if ( (LA65_78 == CAP_V) && (synpred2_ILI()) ) { s = 42; }
						else if ( (LA65_78 == OPEN_SQ_BRACK) && (synpred2_ILI()) ) { s = 29; }
						else if ( (LA65_78 == CAP_P) && (synpred2_ILI()) ) { s = 43; }
						else if ( (LA65_78 == CAP_C) && (synpred2_ILI()) ) { s = 44; }
						else if ( (LA65_78 == OPEN_BRACK) && (synpred2_ILI()) ) { s = 31; }
						else if ( (LA65_78 == CAP_H) && (synpred2_ILI()) ) { s = 45; }
						else if ( (LA65_78 == CAP_S) && (synpred2_ILI()) ) { s = 46; }
						else if ( (LA65_78 == CAP_A) && (synpred2_ILI()) ) { s = 47; }
						else if ( (LA65_78 == SEMICOLON) ) { s = 6; }
						else if ( (LA65_78 == MINUS) && (synpred2_ILI()) ) { s = 38; }
						else if ( (LA65_78 == CAP_T) && (synpred2_ILI()) ) { s = 48; }
						else if ( (LA65_78 == CAP_B || (LA65_78 >= CAP_E && LA65_78 <= CAP_F) || (LA65_78 >= CAP_I && LA65_78 <= CAP_O) || LA65_78 == CAP_Q || LA65_78 == CAP_U || (LA65_78 >= CAP_W && LA65_78 <= LOW_Z)) && (synpred2_ILI()) ) { s = 49; }
				input.Seek(index65_78);
				if ( s >= 0 ) return s;
				break;

					case 17 :
						int LA65_32 = input.LA(1);
						 
						int index65_32 = input.Index;
						input.Rewind();
						s = -1;
						if ( (synpred2_ILI()) ) { s = 49; }
						else if ( (true) ) { s = 6; }
				input.Seek(index65_32);
				if ( s >= 0 ) return s;
				break;

					case 18 :
						int LA65_117 = input.LA(1);
						 
						int index65_117 = input.Index;
						input.Rewind();
						s = -1;
						if ( (synpred2_ILI()) ) { s = 49; }
						else if ( (true) ) { s = 6; }
				input.Seek(index65_117);
				if ( s >= 0 ) return s;
				break;
			}
			// During speculative parsing, when backtracking is above zero, a failed prediction
			// sets state.failed and returns -1 instead of throwing. This lets the enclosing
			// predicate fail without building an exception.
			if (state.backtracking > 0) {state.failed = true; return -1;}
			// The exception records the DFA's description, decision 65, the original state _s and
			// the stream, which has already been moved back to the peek index.
			NoViableAltException nvae65 =
				new NoViableAltException(dfa.Description, 65, _s, input);
			// dfa.Error receives the exception before it is thrown, and the throw then unwinds to
			// whatever catch surrounds the prediction in the calling rule.
			dfa.Error(nvae65);
			throw nvae65;
		}

	}
}
