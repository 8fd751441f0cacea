/*
 * Holds the ILIParser's result scopes for two rules and its prediction objects for single grammar
 * decisions. Each nested DFA subclass takes the parser as recognizer, copies its decision number
 * and its matching tables into the fields of the ANTLR runtime's DFA, and overrides Predict.
 * Predict picks the alternative through lookahead helpers such as NextWord, NextToken, NameThen,
 * SkipWs and WsFirst. It returns the 1-based alternative of the grammar fragment quoted in
 * Description, and for optional subrules and loops the highest number means skip or leave the
 * loop. Decisions 76, 113 and 130 call NoViableAlt when none of their checks match.
 */
using Antlr.Runtime;
using System.Runtime.CompilerServices;

namespace BELDERIX.IM.CH.InterlisImport.ILI {
	public partial class ILIParser : Parser {
		/// <summary>
		/// Result of the spezzeichen rule: three characters exposed as blank, undef and cont,
		/// alongside the start and stop tokens that ParserRuleReturnScope keeps.
		/// </summary>
		public class spezzeichen_return : ParserRuleReturnScope<IToken> {
			public char blank;
			public char undef;
			public char cont;
		}
		/// <summary>
		/// Result of the transferId rule: an Encoding.IdFormat and the string e, next to the
		/// inherited token span.
		/// </summary>
		public class transferId_return : ParserRuleReturnScope<IToken> {
			public Encoding.IdFormat format;
			public string e;
		}

		protected class DFA8 : DFA {
			/// <summary>
			/// The constructor copies the decision number and tables into the base DFA fields. In
			/// the ANTLR runtime the decision number and Description go into a
			/// NoViableAltException, so both should keep matching the grammar decision they
			/// describe.
			/// </summary>
			public DFA8(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 8;
				eot = DFA8_eot;
				eof = DFA8_eof;
				min = DFA8_min;
				max = DFA8_max;
				accept = DFA8_accept;
				special = DFA8_special;
				transition = DFA8_transition;
			}

			public override string Description { get { return "()* loopback of 339:4: (c= letter | digit | UNDERSCORE )*"; } }

			public override int Predict(IIntStream input) {
				// Looks only at LA(1). A token IsLetter accepts gives 1, then a digit gives 2, an
				// UNDERSCORE gives 3, and anything else gives 4, which leaves the loop. IsLetter
				// is tested first, so a token both tests accept counts as a letter. For example,
				// tokens A, B, 7 and a semicolon predict 1, 1, 2 and then 4.
				int t = input.LA(1); return IsLetter(t) ? 1 : IsDigit(t) ? 2 : t == UNDERSCORE ? 3 : 4;
			}
		}

		protected class DFA16 : DFA {
			public DFA16(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 16;
				eot = DFA16_eot;
				eof = DFA16_eof;
				min = DFA16_min;
				max = DFA16_max;
				accept = DFA16_accept;
				special = DFA16_special;
				transition = DFA16_transition;
			}

			public override string Description { get { return "376:2: ( wertebereichdef )?"; } }

			public override int Predict(IIntStream input) {
				// Enters the optional wertebereichdef (1) only when the next word is exactly
				// DOMAIN. Any other word, including an empty one, skips it with 2.
				return NextWord(input) == "DOMAIN" ? 1 : 2;
			}
		}

		protected class DFA20 : DFA {
			public DFA20( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 20;
				eot = DFA20_eot;
				eof = DFA20_eof;
				min = DFA20_min;
				max = DFA20_max;
				accept = DFA20_accept;
				special = DFA20_special;
				transition = DFA20_transition;
			}

			public override string Description { get { return "388:2: ( wertebereichdef )?"; } }

			public override int Predict(IIntStream input) {
				// Same DOMAIN test as decision 16, used for a different optional wertebereichdef,
				// so the two can be changed independently.
				return NextWord(input) == "DOMAIN" ? 1 : 2;
			}
		}

		protected class DFA21 : DFA {
			public DFA21( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 21;
				eot = DFA21_eot;
				eof = DFA21_eof;
				min = DFA21_min;
				max = DFA21_max;
				accept = DFA21_accept;
				special = DFA21_special;
				transition = DFA21_transition;
			}

			public override string Description { get { return "391:2: ( auswertungen )?"; } }

			public override int Predict(IIntStream input) {
				// The optional auswertungen is entered only on the word DERIVATIVES. Anything else
				// skips it.
				return NextWord(input) == "DERIVATIVES" ? 1 : 2;
			}
		}

		protected class DFA22 : DFA {
			public DFA22(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 22;
				eot = DFA22_eot;
				eof = DFA22_eof;
				min = DFA22_min;
				max = DFA22_max;
				accept = DFA22_accept;
				special = DFA22_special;
				transition = DFA22_transition;
			}

			public override string Description { get { return "()* loopback of 393:2: ( sicht )*"; } }

			public override int Predict(IIntStream input) {
				// The sicht loop repeats while the next word is VIEW. The first other word ends it
				// with 2.
				return NextWord(input) == "VIEW" ? 1 : 2;
			}
		}

		protected class DFA27 : DFA {
			public DFA27( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 27;
				eot = DFA27_eot;
				eof = DFA27_eof;
				min = DFA27_min;
				max = DFA27_max;
				accept = DFA27_accept;
				special = DFA27_special;
				transition = DFA27_transition;
			}

			public override string Description { get { return "403:2: ( ( ws )? k_OPTIONAL )?"; } }

			public override int Predict(IIntStream input) {
				// The outer optional OPTIONAL keyword is taken when NextWord yields OPTIONAL,
				// whether or not whitespace comes first.
				return NextWord(input) == "OPTIONAL" ? 1 : 2;
			}
		}

		protected class DFA34 : DFA {
			public DFA34(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 34;
				eot = DFA34_eot;
				eof = DFA34_eof;
				min = DFA34_min;
				max = DFA34_max;
				accept = DFA34_accept;
				special = DFA34_special;
				transition = DFA34_transition;
			}

			public override string Description { get { return "()* loopback of 406:2: ( ( ws )? n= name ( ws )? EQUALS ( ( ws )? k_OPTIONAL )? a= attributtyp ( ws )? SEMICOLON )*"; } }

			public override int Predict(IIntStream input) {
				// Another name = attributtyp; entry is parsed only when NameThen, starting at
				// position 1, reports a name followed by EQUALS. Otherwise 2 leaves the loop, so a
				// word without a following EQUALS ends it.
				return NameThen(input, 1, EQUALS) ? 1 : 2;
			}
		}

		protected class DFA32 : DFA {
			public DFA32(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 32;
				eot = DFA32_eot;
				eof = DFA32_eof;
				min = DFA32_min;
				max = DFA32_max;
				accept = DFA32_accept;
				special = DFA32_special;
				transition = DFA32_transition;
			}

			public override string Description { get { return "407:4: ( ( ws )? k_OPTIONAL )?"; } }

			public override int Predict(IIntStream input) {
				// Inner optional OPTIONAL inside each loop entry of decision 34. It uses the same
				// word test as decision 27.
				return NextWord(input) == "OPTIONAL" ? 1 : 2;
			}
		}

		protected class DFA36 : DFA {
			public DFA36( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 36;
				eot = DFA36_eot;
				eof = DFA36_eof;
				min = DFA36_min;
				max = DFA36_max;
				accept = DFA36_accept;
				special = DFA36_special;
				transition = DFA36_transition;
			}

			public override string Description { get { return "415:2: ( wertebereichdef )?"; } }

			public override int Predict(IIntStream input) {
				// DOMAIN test for another optional wertebereichdef. Other words skip it.
				return NextWord(input) == "DOMAIN" ? 1 : 2;
			}
		}

		protected class DFA37 : DFA {
			public DFA37(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 37;
				eot = DFA37_eot;
				eof = DFA37_eof;
				min = DFA37_min;
				max = DFA37_max;
				accept = DFA37_accept;
				special = DFA37_special;
				transition = DFA37_transition;
			}

			public override string Description { get { return "()* loopback of 417:2: ( thema )*"; } }

			public override int Predict(IIntStream input) {
				// Zero or more thema blocks: each TOPIC word starts another one, and any other
				// word stops.
				return NextWord(input) == "TOPIC" ? 1 : 2;
			}
		}

		protected class DFA42 : DFA {
			public DFA42(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 42;
				eot = DFA42_eot;
				eof = DFA42_eof;
				min = DFA42_min;
				max = DFA42_max;
				accept = DFA42_accept;
				special = DFA42_special;
				transition = DFA42_transition;
			}

			public override string Description { get { return "()+ loopback of 426:2: ( tabelle[$n.s] | wertebereichdef )+"; } }

			public override int Predict(IIntStream input) {
				// TABLE and OPTIONAL both choose tabelle (1), because a table may start with
				// OPTIONAL. DOMAIN chooses wertebereichdef (2), and any other word returns 3 to
				// end the one-or-more loop. For example, OPTIONAL TABLE predicts 1.
				switch (NextWord(input)) { case "TABLE": case "OPTIONAL": return 1; case "DOMAIN": return 2; default: return 3; }
			}
		}

		protected class DFA52 : DFA {
			public DFA52( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 52;
				eot = DFA52_eot;
				eof = DFA52_eof;
				min = DFA52_min;
				max = DFA52_max;
				accept = DFA52_accept;
				special = DFA52_special;
				transition = DFA52_transition;
			}

			public override string Description { get { return "()* loopback of 448:2: ( ( ws )? identdef[$container] )*"; } }

			public override int Predict(IIntStream input) {
				// Continues with another identdef while a non-empty word other than END is next.
				// END, or a position where NextWord gives an empty string, returns 2. NextWord
				// must not return null here, because Length is read directly.
				string word = NextWord(input); return word.Length > 0 && word != "END" ? 1 : 2;
			}
		}

		protected class DFA57 : DFA {
			/// <summary>
			/// This constructor also passes a SpecialStateTransitionHandler to the base DFA, as
			/// decisions 65 and 72 do.
			/// </summary>
			public DFA57(BaseRecognizer recognizer, SpecialStateTransitionHandler specialStateTransition) : base(specialStateTransition) {
				this.recognizer = recognizer;
				decisionNumber = 57;
				eot = DFA57_eot;
				eof = DFA57_eof;
				min = DFA57_min;
				max = DFA57_max;
				accept = DFA57_accept;
				special = DFA57_special;
				transition = DFA57_transition;
			}

			public override string Description { get { return "461:1: more_identdefs[IAttributeContainer container] : ( ( ( ws )? k_END ( ws )? SEMICOLON )=> | ( ws )? identdef[$container] more_identdefs[$container] );"; } }

			public override int Predict(IIntStream input) {
				// Alternative 1 is the empty alternative guarded by the END ; predicate, and it
				// stops the more_identdefs recursion. Alternative 2 parses one more identdef and
				// recurses, so the recursion ends exactly when EndSemicolon matches.
				return EndSemicolon(input) ? 1 : 2;
			}
		}

		protected class DFA60 : DFA {
			public DFA60( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 60;
				eot = DFA60_eot;
				eof = DFA60_eof;
				min = DFA60_min;
				max = DFA60_max;
				accept = DFA60_accept;
				special = DFA60_special;
				transition = DFA60_transition;
			}

			public override string Description { get { return "()* loopback of 470:2: ( ( ws )? COMMA ( ws )? n= name )*"; } }

			public override int Predict(IIntStream input) {
				// Another comma-separated name follows only when NextToken yields COMMA. Any other
				// token ends the list.
				return NextToken(input) == COMMA ? 1 : 2;
			}
		}

		protected class DFA69 : DFA {
			public DFA69( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 69;
				eot = DFA69_eot;
				eof = DFA69_eof;
				min = DFA69_min;
				max = DFA69_max;
				accept = DFA69_accept;
				special = DFA69_special;
				transition = DFA69_transition;
			}

			public override string Description { get { return "()+ loopback of 476:2: ( ( ws )? name ( ws )? COLON ( ( ( ws )? k_OPTIONAL )=> ( ws )? k_OPTIONAL | ) ( lokalAttribut | bezAttribut ) (k= konsistenzbedingung )? ( wsNoExplanation )? SEMICOLON )+"; } }

			public override int Predict(IIntStream input) {
				// Each attribute entry must begin with a name followed by COLON. NameThen checks
				// both, so 1 repeats the one-or-more loop and 2 leaves it.
				return NameThen(input, 1, COLON) ? 1 : 2;
			}
		}

		protected class DFA65 : DFA {
			public DFA65(BaseRecognizer recognizer, SpecialStateTransitionHandler specialStateTransition) : base(specialStateTransition) {
				this.recognizer = recognizer;
				decisionNumber = 65;
				eot = DFA65_eot;
				eof = DFA65_eof;
				min = DFA65_min;
				max = DFA65_max;
				accept = DFA65_accept;
				special = DFA65_special;
				transition = DFA65_transition;
			}

			public override string Description { get { return "478:2: ( ( ( ws )? k_OPTIONAL )=> ( ws )? k_OPTIONAL | )"; } }

			public override int Predict(IIntStream input) {
				// The OPTIONAL word takes alternative 1. Anything else takes the empty alternative
				// 2, so a missing OPTIONAL is not an error.
				return NextWord(input) == "OPTIONAL" ? 1 : 2;
			}
		}

		protected class DFA66 : DFA {
			public DFA66( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 66;
				eot = DFA66_eot;
				eof = DFA66_eof;
				min = DFA66_min;
				max = DFA66_max;
				accept = DFA66_accept;
				special = DFA66_special;
				transition = DFA66_transition;
			}

			public override string Description { get { return "480:2: ( lokalAttribut | bezAttribut )"; } }

			public override int Predict(IIntStream input) {
				// SkipWs gives the index i of the first token to test. A MINUS followed by LARGER
				// there (an arrow) chooses bezAttribut (2), and anything else chooses
				// lokalAttribut (1). For example, with spaces and then the arrow, i points at
				// MINUS, i + 1 at LARGER, and the result is 2.
				int i = SkipWs(input, 1, true); return input.LA(i) == MINUS && input.LA(i + 1) == LARGER ? 2 : 1;
			}
		}

		protected class DFA67 : DFA {
			public DFA67( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 67;
				eot = DFA67_eot;
				eof = DFA67_eof;
				min = DFA67_min;
				max = DFA67_max;
				accept = DFA67_accept;
				special = DFA67_special;
				transition = DFA67_transition;
			}

			public override string Description { get { return "483:3: (k= konsistenzbedingung )?"; } }

			public override int Predict(IIntStream input) {
				// Two consecutive SLASH tokens after SkipWs enter konsistenzbedingung. A single
				// SLASH or any other token skips it. The same double-slash test is used in
				// decision 113.
				int i = SkipWs(input, 1, false); return input.LA(i) == SLASH && input.LA(i + 1) == SLASH ? 1 : 2;
			}
		}

		protected class DFA72 : DFA {
			public DFA72(BaseRecognizer recognizer, SpecialStateTransitionHandler specialStateTransition) : base(specialStateTransition) {
				this.recognizer = recognizer;
				decisionNumber = 72;
				eot = DFA72_eot;
				eof = DFA72_eof;
				min = DFA72_min;
				max = DFA72_max;
				accept = DFA72_accept;
				special = DFA72_special;
				transition = DFA72_transition;
			}

			public override string Description { get { return "498:1: wertebereich returns [AttributeType attr] : ( ( attributtyp )=> attributtyp | ( ws )? name );"; } }

			public override int Predict(IIntStream input) {
				// Any nonzero result of AttributtypAlt means an attributtyp can be parsed (1).
				// Zero falls back to the (ws)? name alternative (2).
				return AttributtypAlt(input) != 0 ? 1 : 2;
			}
		}

		protected class DFA73 : DFA {
			public DFA73( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 73;
				eot = DFA73_eot;
				eof = DFA73_eof;
				min = DFA73_min;
				max = DFA73_max;
				accept = DFA73_accept;
				special = DFA73_special;
				transition = DFA73_transition;
			}

			public override string Description { get { return "504:2: ( basistyp | linientyp | flaechentyp )"; } }

			public override int Predict(IIntStream input) {
				// The AttributtypAlt result is used directly: 1 is basistyp, 2 linientyp, 3
				// flaechentyp. Zero is mapped to 1, so input no alternative recognises goes into
				// basistyp, whose decision 76 can call NoViableAlt.
				int alt = AttributtypAlt(input); return alt == 0 ? 1 : alt;
			}
		}

		protected class DFA76 : DFA {
			public DFA76( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 76;
				eot = DFA76_eot;
				eof = DFA76_eof;
				min = DFA76_min;
				max = DFA76_max;
				accept = DFA76_accept;
				special = DFA76_special;
				transition = DFA76_transition;
			}

			public override string Description { get { return "514:2: ( koord2 | koord3 | laenge | flaechenmass | winkel | bereich | text | datum | aufzaehlung[(Enumeration)$attr] | horizAlignment | vertAlignment )"; } }

			public override int Predict(IIntStream input) {
				// BasistypAlt picks one of the eleven alternatives listed in Description. A result
				// of 0 means no match, so NoViableAlt is called, and if that call returns, 0 is
				// returned as well.
				int alt = BasistypAlt(input); if (alt == 0) { NoViableAlt(0, input); } return alt;
			}
		}

		protected class DFA94 : DFA {
			public DFA94(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 94;
				eot = DFA94_eot;
				eof = DFA94_eof;
				min = DFA94_min;
				max = DFA94_max;
				accept = DFA94_accept;
				special = DFA94_special;
				transition = DFA94_transition;
			}

			public override string Description { get { return "()* loopback of 575:2: ( ( ws )? COMMA element[$e] )*"; } }

			public override int Predict(IIntStream input) {
				// A COMMA from NextToken continues with another element. Any other token ends the
				// element list.
				return NextToken(input) == COMMA ? 1 : 2;
			}
		}

		protected class DFA97 : DFA {
			public DFA97( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 97;
				eot = DFA97_eot;
				eof = DFA97_eof;
				min = DFA97_min;
				max = DFA97_max;
				accept = DFA97_accept;
				special = DFA97_special;
				transition = DFA97_transition;
			}

			public override string Description { get { return "581:2: ( aufzaehlung[$e] )?"; } }

			public override int Predict(IIntStream input) {
				// A nested aufzaehlung is parsed only when an OPEN_BRACK comes next.
				return NextToken(input) == OPEN_BRACK ? 1 : 2;
			}
		}

		protected class DFA104 : DFA {
			public DFA104(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 104;
				eot = DFA104_eot;
				eof = DFA104_eof;
				min = DFA104_min;
				max = DFA104_max;
				accept = DFA104_accept;
				special = DFA104_special;
				transition = DFA104_transition;
			}

			public override string Description { get { return "596:2: ( ( ws s= schnittdef )? | b= stuetzpunkte_base ( ( ws )? s= schnittdef )? )"; } }

			public override int Predict(IIntStream input) {
				// BASE chooses the stuetzpunkte_base alternative (2). Every other word, including
				// WITHOUT or none, takes alternative 1, whose optional part is then decided by
				// decision 101.
				return NextWord(input) == "BASE" ? 2 : 1;
			}
		}

		protected class DFA101 : DFA {
			public DFA101( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 101;
				eot = DFA101_eot;
				eof = DFA101_eof;
				min = DFA101_min;
				max = DFA101_max;
				accept = DFA101_accept;
				special = DFA101_special;
				transition = DFA101_transition;
			}

			public override string Description { get { return "596:3: ( ws s= schnittdef )?"; } }

			public override int Predict(IIntStream input) {
				// This alternative requires whitespace before schnittdef, so both WsFirst and a
				// WITHOUT word must hold. In decision 103 the whitespace is optional and only the
				// word is checked.
				return WsFirst(input) && NextWord(input) == "WITHOUT" ? 1 : 2;
			}
		}

		protected class DFA103 : DFA {
			public DFA103( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 103;
				eot = DFA103_eot;
				eof = DFA103_eof;
				min = DFA103_min;
				max = DFA103_max;
				accept = DFA103_accept;
				special = DFA103_special;
				transition = DFA103_transition;
			}

			public override string Description { get { return "597:24: ( ( ws )? s= schnittdef )?"; } }

			public override int Predict(IIntStream input) {
				// After a BASE part, schnittdef follows only on the word WITHOUT.
				return NextWord(input) == "WITHOUT" ? 1 : 2;
			}
		}

		protected class DFA108 : DFA {
			public DFA108(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 108;
				eot = DFA108_eot;
				eof = DFA108_eof;
				min = DFA108_min;
				max = DFA108_max;
				accept = DFA108_accept;
				special = DFA108_special;
				transition = DFA108_transition;
			}

			public override string Description { get { return "()* loopback of 604:2: ( ( ws )? COMMA f= formtyp )*"; } }

			public override int Predict(IIntStream input) {
				// Another formtyp is parsed while a COMMA comes next.
				return NextToken(input) == COMMA ? 1 : 2;
			}
		}

		protected class DFA113 : DFA {
			public DFA113(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 113;
				eot = DFA113_eot;
				eof = DFA113_eof;
				min = DFA113_min;
				max = DFA113_max;
				accept = DFA113_accept;
				special = DFA113_special;
				transition = DFA113_transition;
			}

			public override string Description { get { return "610:2: ( ( ws )? k_STRAIGHTS | ( ws )? k_ARCS | ( wsNoExplanation )? explanation )"; } }

			public override int Predict(IIntStream input) {
				// The index past whitespace, and the check for two SLASH tokens there, are
				// computed before the keyword switch, so the explanation test is ready for the
				// fallback.
				int i = SkipWs(input, 1, false);
				bool explanation = input.LA(i) == SLASH && input.LA(i + 1) == SLASH;
				// STRAIGHTS and ARCS are matched first and win even when an explanation could also
				// start.
				switch (NextWord(input)) {
					case "STRAIGHTS": return 1;
					case "ARCS": return 2;
				}
				// Alternative 3 needs a double slash. Without one NoViableAlt is called, and if
				// that call returns, 3 is still returned.
				if (!explanation) { NoViableAlt(0, input); }
				return 3;
			}
		}

		protected class DFA115 : DFA {
			public DFA115(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 115;
				eot = DFA115_eot;
				eof = DFA115_eof;
				min = DFA115_min;
				max = DFA115_max;
				accept = DFA115_accept;
				special = DFA115_special;
				transition = DFA115_transition;
			}

			public override string Description { get { return "618:2: ( koord2 | koord3 | ws name )"; } }

			public override int Predict(IIntStream input) {
				// COORD2 gives 1 and COORD3 gives 2. Any other word, including an empty one, goes
				// to the ws name alternative 3.
				switch (NextWord(input)) { case "COORD2": return 1; case "COORD3": return 2; default: return 3; }
			}
		}

		protected class DFA128 : DFA {
			public DFA128( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 128;
				eot = DFA128_eot;
				eof = DFA128_eof;
				min = DFA128_min;
				max = DFA128_max;
				accept = DFA128_accept;
				special = DFA128_special;
				transition = DFA128_transition;
			}

			public override string Description { get { return "639:4: ( ( ws lineattrdef[container] )? | ws s= schnittdef ( ( ws )? lineattrdef[container] )? | b= stuetzpunkte_base ( ( ws )? s= schnittdef )? ( ( ws )? lineattrdef[container] )? )"; } }

			public override int Predict(IIntStream input) {
				// WITHOUT chooses the schnittdef branch (2) and BASE the stuetzpunkte_base branch
				// (3). Everything else takes 1, whose optional lineattrdef is decided by decision
				// 121.
				switch (NextWord(input)) { case "WITHOUT": return 2; case "BASE": return 3; default: return 1; }
			}
		}

		protected class DFA121 : DFA {
			public DFA121(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 121;
				eot = DFA121_eot;
				eof = DFA121_eof;
				min = DFA121_min;
				max = DFA121_max;
				accept = DFA121_accept;
				special = DFA121_special;
				transition = DFA121_transition;
			}

			public override string Description { get { return "640:6: ( ws lineattrdef[container] )?"; } }

			public override int Predict(IIntStream input) {
				// The lineattrdef is taken only when whitespace comes first and the next word is
				// LINEATTR, because this alternative requires ws.
				return WsFirst(input) && NextWord(input) == "LINEATTR" ? 1 : 2;
			}
		}

		protected class DFA123 : DFA {
			public DFA123(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 123;
				eot = DFA123_eot;
				eof = DFA123_eof;
				min = DFA123_min;
				max = DFA123_max;
				accept = DFA123_accept;
				special = DFA123_special;
				transition = DFA123_transition;
			}

			public override string Description { get { return "642:6: ( ( ws )? lineattrdef[container] )?"; } }

			public override int Predict(IIntStream input) {
				// After a schnittdef the whitespace is optional, so only the LINEATTR word is
				// checked.
				return NextWord(input) == "LINEATTR" ? 1 : 2;
			}
		}

		protected class DFA125 : DFA {
			public DFA125(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 125;
				eot = DFA125_eot;
				eof = DFA125_eof;
				min = DFA125_min;
				max = DFA125_max;
				accept = DFA125_accept;
				special = DFA125_special;
				transition = DFA125_transition;
			}

			public override string Description { get { return "643:26: ( ( ws )? s= schnittdef )?"; } }

			public override int Predict(IIntStream input) {
				// Inside the BASE branch, a WITHOUT word adds the optional schnittdef.
				return NextWord(input) == "WITHOUT" ? 1 : 2;
			}
		}

		protected class DFA127 : DFA {
			public DFA127( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 127;
				eot = DFA127_eot;
				eof = DFA127_eof;
				min = DFA127_min;
				max = DFA127_max;
				accept = DFA127_accept;
				special = DFA127_special;
				transition = DFA127_transition;
			}

			public override string Description { get { return "644:6: ( ( ws )? lineattrdef[container] )?"; } }

			public override int Predict(IIntStream input) {
				// Trailing optional lineattrdef of the BASE branch, entered on LINEATTR.
				return NextWord(input) == "LINEATTR" ? 1 : 2;
			}
		}

		protected class DFA130 : DFA {
			public DFA130(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 130;
				eot = DFA130_eot;
				eof = DFA130_eof;
				min = DFA130_min;
				max = DFA130_max;
				accept = DFA130_accept;
				special = DFA130_special;
				transition = DFA130_transition;
			}

			public override string Description { get { return "646:4: ( ws s= schnittdef | b= stuetzpunkte_base ( ws )? s= schnittdef )"; } }

			public override int Predict(IIntStream input) {
				// Exactly WITHOUT (1) or BASE (2) is accepted. This decision has no empty
				// alternative, so anything else calls NoViableAlt, and 0 is returned if that call
				// comes back.
				switch (NextWord(input)) { case "WITHOUT": return 1; case "BASE": return 2; } NoViableAlt(0, input); return 0;
			}
		}

		protected class DFA132 : DFA {
			public DFA132(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 132;
				eot = DFA132_eot;
				eof = DFA132_eof;
				min = DFA132_min;
				max = DFA132_max;
				accept = DFA132_accept;
				special = DFA132_special;
				transition = DFA132_transition;
			}

			public override string Description { get { return "648:4: ( ( ws )? lineattrdef[container] )?"; } }

			public override int Predict(IIntStream input) {
				// Optional lineattrdef after decision 130's branch, entered on the word LINEATTR.
				return NextWord(input) == "LINEATTR" ? 1 : 2;
			}
		}

		protected class DFA135 : DFA {
			public DFA135(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 135;
				eot = DFA135_eot;
				eof = DFA135_eof;
				min = DFA135_min;
				max = DFA135_max;
				accept = DFA135_accept;
				special = DFA135_special;
				transition = DFA135_transition;
			}

			public override string Description { get { return "655:2: ( identifikationen_lineattr[container] | )"; } }

			public override int Predict(IIntStream input) {
				// NO or IDENT starts identifikationen_lineattr (1). Any other word chooses the
				// empty alternative 2.
				switch (NextWord(input)) { case "NO": case "IDENT": return 1; default: return 2; }
			}
		}

		protected class DFA138 : DFA {
			public DFA138(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 138;
				eot = DFA138_eot;
				eof = DFA138_eof;
				min = DFA138_min;
				max = DFA138_max;
				accept = DFA138_accept;
				special = DFA138_special;
				transition = DFA138_transition;
			}

			public override string Description { get { return "662:2: ( wertebereichdef )?"; } }

			public override int Predict(IIntStream input) {
				// DOMAIN test for yet another optional wertebereichdef.
				return NextWord(input) == "DOMAIN" ? 1 : 2;
			}
		}

		protected class DFA139 : DFA {
			public DFA139(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 139;
				eot = DFA139_eot;
				eof = DFA139_eof;
				min = DFA139_min;
				max = DFA139_max;
				accept = DFA139_accept;
				special = DFA139_special;
				transition = DFA139_transition;
			}

			public override string Description { get { return "()+ loopback of 664:2: ( thema )+"; } }

			public override int Predict(IIntStream input) {
				// One-or-more thema loop: TOPIC continues it and any other word returns 2.
				return NextWord(input) == "TOPIC" ? 1 : 2;
			}
		}

		protected class DFA150 : DFA {
			public DFA150(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 150;
				eot = DFA150_eot;
				eof = DFA150_eof;
				min = DFA150_min;
				max = DFA150_max;
				accept = DFA150_accept;
				special = DFA150_special;
				transition = DFA150_transition;
			}

			public override string Description { get { return "()* loopback of 673:2: (topic= name ( ws )? POINT ( ws )? table= name ( ws )? COLON s= sichtdefinition ( ( ws )? COLON s= sichtdefinition )* ( ws )? SEMICOLON ( ws )? )*"; } }

			public override int Predict(IIntStream input) {
				// No whitespace is allowed before topic here, so LA(1) itself must be a letter.
				// The && short-circuits, so NameThen runs only then and must find a name followed
				// by POINT for another entry.
				return IsLetter(input.LA(1)) && NameThen(input, 1, POINT) ? 1 : 2;
			}
		}

		protected class DFA147 : DFA {
			public DFA147( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 147;
				eot = DFA147_eot;
				eof = DFA147_eof;
				min = DFA147_min;
				max = DFA147_max;
				accept = DFA147_accept;
				special = DFA147_special;
				transition = DFA147_transition;
			}

			public override string Description { get { return "()* loopback of 676:4: ( ( ws )? COLON s= sichtdefinition )*"; } }

			public override int Predict(IIntStream input) {
				// Another : sichtdefinition follows only when NextToken yields COLON. Otherwise
				// the entry moves on to its SEMICOLON.
				return NextToken(input) == COLON ? 1 : 2;
			}
		}

		protected class DFA153 : DFA {
			public DFA153( BaseRecognizer recognizer ) {
				this.recognizer = recognizer;
				decisionNumber = 153;
				eot = DFA153_eot;
				eof = DFA153_eof;
				min = DFA153_min;
				max = DFA153_max;
				accept = DFA153_accept;
				special = DFA153_special;
				transition = DFA153_transition;
			}

			public override string Description { get { return "689:24: ( ws k_WITH ws k_PERIPHERY )?"; } }

			public override int Predict(IIntStream input) {
				// The WITH PERIPHERY option needs leading whitespace, so WsFirst must hold and the
				// next word must be WITH.
				return WsFirst(input) && NextWord(input) == "WITH" ? 1 : 2;
			}
		}

		protected class DFA168 : DFA {
			public DFA168(BaseRecognizer recognizer) {
				this.recognizer = recognizer;
				decisionNumber = 168;
				eot = DFA168_eot;
				eof = DFA168_eof;
				min = DFA168_min;
				max = DFA168_max;
				accept = DFA168_accept;
				special = DFA168_special;
				transition = DFA168_transition;
			}

			public override string Description { get { return "707:3: (f= font )?"; } }

			public override int Predict(IIntStream input) {
				// The optional font is parsed only when the next word is FONT.
				return NextWord(input) == "FONT" ? 1 : 2;
			}
		}
	 }}
