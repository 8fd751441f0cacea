/*
 * Defines, inside an ILIParser built on the ANTLR 3 runtime's Parser, the integer token types the
 * parser compares lookahead tokens against, along with the state it keeps for prediction. Each
 * token constant stands for one token kind, so its value must agree with the type the lexer gives
 * that token. Each protected DFAn field pairs by number with six string constants (DFAn_eotS,
 * _eofS, _minS, _maxS, _acceptS, _specialS) that hold that automaton's tables in the runtime's
 * packed string form. The DFA fields and lastItem start out null, so they must be assigned before
 * anything reads them.
 */
namespace BELDERIX.IM.CH.InterlisImport.ILI {
    using Antlr.Runtime;

    public partial class ILIParser : Parser
    {
        /// <summary>
        /// -1 is the end-of-input type used by the ANTLR runtime, so comparing a lookahead type
        /// with EOF detects that the token stream is exhausted.
        /// </summary>
        public const int EOF = -1;
        /// <summary>
        /// The ten digit types run without a gap from 56 to 65 even though they are declared out of
        /// order, so DIG_n equals 56 + n; for example DIG_7 is 56 + 7 = 63. A range test from DIG_0
        /// to DIG_9 depends on that run staying unbroken.
        /// </summary>
        public const int DIG_0 = 56;
        public const int DIG_1 = 57;
        public const int DIG_9 = 65;
        public const int DIG_2 = 58;
        public const int DIG_8 = 64;
        public const int DIG_3 = 59;
        public const int DIG_7 = 63;
        public const int DIG_4 = 60;
        public const int DIG_6 = 62;
        /// <summary>
        /// Upper-case letters take 4 through 29 in alphabetical order, one type per letter, so
        /// CAP_Z is 4 + 25 = 29. The run starts at 4 because the ANTLR 3 runtime reserves the lower
        /// values for its own use.
        /// </summary>
        public const int CAP_A = 4;
        /// <summary>
        /// DIG_5 is declared among the letters but still takes 61, the slot between DIG_4 (60) and
        /// DIG_6 (62). Where a constant sits in the file has no effect on its value.
        /// </summary>
        public const int DIG_5 = 61;
        public const int CAP_B = 5;
        public const int CAP_C = 6;
        public const int CAP_D = 7;
        public const int CAP_E = 8;
        public const int CAP_F = 9;
        public const int CAP_G = 10;
        public const int CAP_H = 11;
        public const int CAP_I = 12;
        public const int CAP_J = 13;
        public const int CAP_K = 14;
        public const int CAP_L = 15;
        public const int CAP_M = 16;
        public const int CAP_N = 17;
        public const int CAP_O = 18;
        public const int CAP_P = 19;
        public const int CAP_Q = 20;
        public const int CAP_R = 21;
        public const int CAP_S = 22;
        public const int CAP_T = 23;
        public const int CAP_U = 24;
        public const int CAP_V = 25;
        public const int CAP_W = 26;
        public const int CAP_X = 27;
        public const int CAP_Y = 28;
        public const int CAP_Z = 29;
        /// <summary>
        /// Lower-case letters follow CAP_Z directly and take 30 through 55, so each LOW_x equals
        /// its CAP_x plus 26. For example, LOW_A is 4 + 26 = 30 and LOW_Z is 29 + 26 = 55.
        /// </summary>
        public const int LOW_A = 30;
        public const int LOW_B = 31;
        public const int LOW_C = 32;
        public const int LOW_D = 33;
        public const int LOW_E = 34;
        public const int LOW_F = 35;
        public const int LOW_G = 36;
        public const int LOW_H = 37;
        public const int LOW_I = 38;
        public const int LOW_J = 39;
        public const int LOW_K = 40;
        public const int LOW_L = 41;
        public const int LOW_M = 42;
        public const int LOW_N = 43;
        public const int LOW_O = 44;
        public const int LOW_P = 45;
        public const int LOW_Q = 46;
        public const int LOW_R = 47;
        public const int LOW_S = 48;
        public const int LOW_T = 49;
        public const int LOW_U = 50;
        public const int LOW_V = 51;
        public const int LOW_W = 52;
        public const int LOW_X = 53;
        public const int LOW_Y = 54;
        public const int LOW_Z = 55;
        /// <summary>
        /// Newline (83) and whitespace (84) are separate types. They come after every punctuation
        /// type and just before UNKNOWN.
        /// </summary>
        public const int NEWLINE = 83;
        public const int WHITESPACE = 84;
        /// <summary>
        /// The punctuation types 66 to 82 follow the alphabetical order of their names, from
        /// CLOSE_BRACK at 66 to UNDERSCORE at 82, not the order of declaration. Reading the list
        /// from top to bottom therefore does not give increasing values.
        /// </summary>
        public const int UNDERSCORE = 82;
        public const int MINUS = 73;
        public const int LARGER = 72;
        public const int EXCLAMATION = 71;
        public const int EQUALS = 70;
        public const int COMMA = 69;
        public const int COLON = 68;
        public const int CLOSE_SQ_BRACK = 67;
        public const int CLOSE_BRACK = 66;
        /// <summary>
        /// The opening brackets (74, 75) are numbered apart from their closing counterparts (66,
        /// 67), so no fixed offset leads from an opening token type to its closing one.
        /// </summary>
        public const int OPEN_SQ_BRACK = 75;
        public const int OPEN_BRACK = 74;
        public const int PLUS = 76;
        public const int POINT = 77;
        public const int SEMICOLON = 78;
        public const int SLASH = 79;
        public const int SMALLER = 80;
        public const int STAR = 81;
        /// <summary>
        /// 85 is the largest type here. With EOF at -1 and the letters starting at 4, every type in
        /// this set is either EOF or a value from 4 to 85.
        /// </summary>
        public const int UNKNOWN = 85;

        /// <summary>
        /// A private ILIBase reference shared by everything in the class. It has no initializer, so
        /// it is null after construction, and any reader must handle null until a value has been
        /// stored.
        /// </summary>
        private ILIBase lastItem;

        /// <summary>
        /// Each DFA field is declared without an initializer and stays null until assigned; a
        /// prediction that goes through one before that would throw a NullReferenceException. The
        /// number in each field's type and name ties it to the string constants with the same
        /// number below.
        /// </summary>
        protected DFA8 dfa8;
        protected DFA16 dfa16;
        protected DFA20 dfa20;
        protected DFA21 dfa21;
        protected DFA22 dfa22;
        protected DFA27 dfa27;
        protected DFA34 dfa34;
        /// <summary>
        /// Declaration order does not follow the numbers: DFA34 comes before DFA32, DFA69 before
        /// DFA65, DFA104 before DFA101, DFA128 before DFA121 and DFA150 before DFA147. Field order
        /// has no effect on behaviour, so only the number pairing matters.
        /// </summary>
        protected DFA32 dfa32;
        protected DFA36 dfa36;
        protected DFA37 dfa37;
        protected DFA42 dfa42;
        protected DFA52 dfa52;
        protected DFA57 dfa57;
        protected DFA60 dfa60;
        protected DFA69 dfa69;
        protected DFA65 dfa65;
        protected DFA66 dfa66;
        protected DFA67 dfa67;
        protected DFA72 dfa72;
        protected DFA73 dfa73;
        protected DFA76 dfa76;
        protected DFA94 dfa94;
        protected DFA97 dfa97;
        protected DFA104 dfa104;
        protected DFA101 dfa101;
        protected DFA103 dfa103;
        protected DFA108 dfa108;
        protected DFA113 dfa113;
        protected DFA115 dfa115;
        protected DFA128 dfa128;
        protected DFA121 dfa121;
        protected DFA123 dfa123;
        protected DFA125 dfa125;
        protected DFA127 dfa127;
        protected DFA130 dfa130;
        protected DFA132 dfa132;
        protected DFA135 dfa135;
        protected DFA138 dfa138;
        protected DFA139 dfa139;
        protected DFA150 dfa150;
        protected DFA147 dfa147;
        protected DFA153 dfa153;
        protected DFA168 dfa168;
        /// <summary>
        /// These constants have no access modifier, so they are private to ILIParser, and as const
        /// values they are fixed at compile time. In the ANTLR 3 DFA scheme, eot and eof give
        /// transitions on end of token and end of file, min and max bound the token types seen in
        /// each state, accept marks accepting states, and special lists the states that need custom
        /// handling.
        /// </summary>
        const string DFA8_eotS =
            "Ͻ\uffff";
        const string DFA8_eofS =
            "";
        const string DFA8_minS =
            "";
        const string DFA8_maxS =
            "";
        const string DFA8_acceptS =
            "";
        /// <summary>
        /// The leading character of this literal is not ASCII and is table data, not text. The
        /// source file must keep an encoding that preserves it exactly, or the unpacked table
        /// changes without any error.
        /// </summary>
        const string DFA8_specialS =
            "Ͻ\uffff}>";
        const string DFA16_eotS =
            "\x0e\uffff";
        const string DFA16_eofS =
            "";
        const string DFA16_minS =
            "";
        const string DFA16_maxS =
            "";
        const string DFA16_acceptS =
            "";
        const string DFA16_specialS =
            "\x0e\uffff}>";
        const string DFA20_eotS =
            "\x0e\uffff";
        const string DFA20_eofS =
            "";
        const string DFA20_minS =
            "";
        const string DFA20_maxS =
            "";
        const string DFA20_acceptS =
            "";
        const string DFA20_specialS =
            "\x0e\uffff}>";
        const string DFA21_eotS =
            "\x0e\uffff";
        const string DFA21_eofS =
            "";
        const string DFA21_minS =
            "";
        const string DFA21_maxS =
            "";
        const string DFA21_acceptS =
            "";
        const string DFA21_specialS =
            "\x0e\uffff}>";
        const string DFA22_eotS =
            "\x0e\uffff";
        const string DFA22_eofS =
            "";
        const string DFA22_minS =
            "";
        const string DFA22_maxS =
            "";
        const string DFA22_acceptS =
            "";
        const string DFA22_specialS =
            "\x0e\uffff}>";
        const string DFA27_eotS =
            "\x0e\uffff";
        const string DFA27_eofS =
            "";
        const string DFA27_minS =
            "";
        const string DFA27_maxS =
            "";
        const string DFA27_acceptS =
            "";
        const string DFA27_specialS =
            "\x0e\uffff}>";
        /// <summary>
        /// Here, as in DFA69, DFA65 and DFA115, the leading character is a printable one (o, J, @,
        /// S). It is still table data, not a label, and must not be edited as if it were readable
        /// text.
        /// </summary>
        const string DFA34_eotS =
            "o\uffff";
        const string DFA34_eofS =
            "";
        const string DFA34_minS =
            "";
        const string DFA34_maxS =
            "";
        const string DFA34_acceptS =
            "";
        /// <summary>
        /// For DFA34 and most other DFAs, the special table is the eot text followed by "}&gt;",
        /// character for character.
        /// </summary>
        const string DFA34_specialS =
            "o\uffff}>";
        const string DFA32_eotS =
            "\x0e\uffff";
        const string DFA32_eofS =
            "";
        const string DFA32_minS =
            "";
        const string DFA32_maxS =
            "";
        const string DFA32_acceptS =
            "";
        const string DFA32_specialS =
            "\x0e\uffff}>";
        const string DFA36_eotS =
            "\x0e\uffff";
        const string DFA36_eofS =
            "";
        const string DFA36_minS =
            "";
        const string DFA36_maxS =
            "";
        const string DFA36_acceptS =
            "";
        const string DFA36_specialS =
            "\x0e\uffff}>";
        const string DFA37_eotS =
            "\x0e\uffff";
        const string DFA37_eofS =
            "";
        const string DFA37_minS =
            "";
        const string DFA37_maxS =
            "";
        const string DFA37_acceptS =
            "";
        const string DFA37_specialS =
            "\x0e\uffff}>";
        const string DFA42_eotS =
            "\x0f\uffff";
        const string DFA42_eofS =
            "";
        const string DFA42_minS =
            "";
        const string DFA42_maxS =
            "";
        const string DFA42_acceptS =
            "";
        const string DFA42_specialS =
            "\x0f\uffff}>";
        const string DFA52_eotS =
            "\x1c\uffff";
        const string DFA52_eofS =
            "";
        const string DFA52_minS =
            "";
        const string DFA52_maxS =
            "";
        const string DFA52_acceptS =
            "";
        const string DFA52_specialS =
            "\x1c\uffff}>";
        /// <summary>
        /// Like DFA8 and DFA72, DFA57 starts its eot table with a non-ASCII character, so the same
        /// encoding requirement applies.
        /// </summary>
        const string DFA57_eotS =
            "Â\uffff";
        const string DFA57_eofS =
            "";
        const string DFA57_minS =
            "";
        const string DFA57_maxS =
            "";
        const string DFA57_acceptS =
            "";
        /// <summary>
        /// DFA57, DFA65 and DFA72 are the only DFAs whose special table is not their eot text
        /// followed by "}&gt;".
        /// </summary>
        const string DFA57_specialS =
            "";
        const string DFA60_eotS =
            "\x0e\uffff";
        const string DFA60_eofS =
            "";
        const string DFA60_minS =
            "";
        const string DFA60_maxS =
            "";
        const string DFA60_acceptS =
            "";
        const string DFA60_specialS =
            "\x0e\uffff}>";
        const string DFA69_eotS =
            "J\uffff";
        const string DFA69_eofS =
            "";
        const string DFA69_minS =
            "";
        const string DFA69_maxS =
            "";
        const string DFA69_acceptS =
            "";
        const string DFA69_specialS =
            "J\uffff}>";
        const string DFA65_eotS =
            "@\uffff";
        const string DFA65_eofS =
            "";
        const string DFA65_minS =
            "";
        const string DFA65_maxS =
            "";
        const string DFA65_acceptS =
            "";
        const string DFA65_specialS =
            "";
        const string DFA66_eotS =
            "\x0e\uffff";
        const string DFA66_eofS =
            "";
        const string DFA66_minS =
            "";
        const string DFA66_maxS =
            "";
        const string DFA66_acceptS =
            "";
        const string DFA66_specialS =
            "\x0e\uffff}>";
        /// <summary>
        /// The escape \t gives this table a tab as its first character. Because it is written as an
        /// escape sequence, tools that change whitespace in source text leave it intact.
        /// </summary>
        const string DFA67_eotS =
            "\t\uffff";
        const string DFA67_eofS =
            "";
        const string DFA67_minS =
            "";
        const string DFA67_maxS =
            "";
        const string DFA67_acceptS =
            "";
        const string DFA67_specialS =
            "\t\uffff}>";
        /// <summary>
        /// DFA72 pairs a non-ASCII leading character with a special table that differs from the
        /// common pattern, as DFA57 does.
        /// </summary>
        const string DFA72_eotS =
            "ſ\uffff";
        const string DFA72_eofS =
            "";
        const string DFA72_minS =
            "";
        const string DFA72_maxS =
            "";
        const string DFA72_acceptS =
            "";
        const string DFA72_specialS =
            "";
        const string DFA73_eotS =
            "\x0f\uffff";
        const string DFA73_eofS =
            "";
        const string DFA73_minS =
            "";
        const string DFA73_maxS =
            "";
        const string DFA73_acceptS =
            "";
        const string DFA73_specialS =
            "\x0f\uffff}>";
        const string DFA76_eotS =
            "\x1f\uffff";
        const string DFA76_eofS =
            "";
        const string DFA76_minS =
            "";
        const string DFA76_maxS =
            "";
        const string DFA76_acceptS =
            "";
        const string DFA76_specialS =
            "\x1f\uffff}>";
        const string DFA94_eotS =
            "\x0e\uffff";
        const string DFA94_eofS =
            "";
        const string DFA94_minS =
            "";
        const string DFA94_maxS =
            "";
        const string DFA94_acceptS =
            "";
        const string DFA94_specialS =
            "\x0e\uffff}>";
        const string DFA97_eotS =
            "\x0e\uffff";
        const string DFA97_eofS =
            "";
        const string DFA97_minS =
            "";
        const string DFA97_maxS =
            "";
        const string DFA97_acceptS =
            "";
        const string DFA97_specialS =
            "\x0e\uffff}>";
        const string DFA104_eotS =
            "\x1f\uffff";
        const string DFA104_eofS =
            "";
        const string DFA104_minS =
            "";
        const string DFA104_maxS =
            "";
        const string DFA104_acceptS =
            "";
        const string DFA104_specialS =
            "\x1f\uffff}>";
        const string DFA101_eotS =
            "\x1f\uffff";
        const string DFA101_eofS =
            "";
        const string DFA101_minS =
            "";
        const string DFA101_maxS =
            "";
        const string DFA101_acceptS =
            "";
        const string DFA101_specialS =
            "\x1f\uffff}>";
        const string DFA103_eotS =
            "\x1f\uffff";
        const string DFA103_eofS =
            "";
        const string DFA103_minS =
            "";
        const string DFA103_maxS =
            "";
        const string DFA103_acceptS =
            "";
        const string DFA103_specialS =
            "\x1f\uffff}>";
        const string DFA108_eotS =
            "\x0e\uffff";
        const string DFA108_eofS =
            "";
        const string DFA108_minS =
            "";
        const string DFA108_maxS =
            "";
        const string DFA108_acceptS =
            "";
        const string DFA108_specialS =
            "\x0e\uffff}>";
        /// <summary>
        /// DFA113 is the only DFA whose tables begin with \x1a, and DFA52 is the only one whose
        /// tables begin with \x1c.
        /// </summary>
        const string DFA113_eotS =
            "\x1a\uffff";
        const string DFA113_eofS =
            "";
        const string DFA113_minS =
            "";
        const string DFA113_maxS =
            "";
        const string DFA113_acceptS =
            "";
        const string DFA113_specialS =
            "\x1a\uffff}>";
        const string DFA115_eotS =
            "S\uffff";
        const string DFA115_eofS =
            "";
        const string DFA115_minS =
            "";
        const string DFA115_maxS =
            "";
        const string DFA115_acceptS =
            "";
        const string DFA115_specialS =
            "S\uffff}>";
        /// <summary>
        /// This literal begins with an ordinary space character, not an escape. Trimming or
        /// normalising spaces inside string literals would change this table, unlike escaped forms
        /// such as the \t in DFA67_eotS.
        /// </summary>
        const string DFA128_eotS =
            " \uffff";
        const string DFA128_eofS =
            "";
        const string DFA128_minS =
            "";
        const string DFA128_maxS =
            "";
        const string DFA128_acceptS =
            "";
        const string DFA128_specialS =
            " \uffff}>";
        const string DFA121_eotS =
            "\x1f\uffff";
        const string DFA121_eofS =
            "";
        const string DFA121_minS =
            "";
        const string DFA121_maxS =
            "";
        const string DFA121_acceptS =
            "";
        const string DFA121_specialS =
            "\x1f\uffff}>";
        const string DFA123_eotS =
            "\x1f\uffff";
        const string DFA123_eofS =
            "";
        const string DFA123_minS =
            "";
        const string DFA123_maxS =
            "";
        const string DFA123_acceptS =
            "";
        const string DFA123_specialS =
            "\x1f\uffff}>";
        const string DFA125_eotS =
            "\x1f\uffff";
        const string DFA125_eofS =
            "";
        const string DFA125_minS =
            "";
        const string DFA125_maxS =
            "";
        const string DFA125_acceptS =
            "";
        const string DFA125_specialS =
            "\x1f\uffff}>";
        const string DFA127_eotS =
            "\x1f\uffff";
        const string DFA127_eofS =
            "";
        const string DFA127_minS =
            "";
        const string DFA127_maxS =
            "";
        const string DFA127_acceptS =
            "";
        const string DFA127_specialS =
            "\x1f\uffff}>";
        const string DFA130_eotS =
            "\x0e\uffff";
        const string DFA130_eofS =
            "";
        const string DFA130_minS =
            "";
        const string DFA130_maxS =
            "";
        const string DFA130_acceptS =
            "";
        const string DFA130_specialS =
            "\x0e\uffff}>";
        const string DFA132_eotS =
            "\x1f\uffff";
        const string DFA132_eofS =
            "";
        const string DFA132_minS =
            "";
        const string DFA132_maxS =
            "";
        const string DFA132_acceptS =
            "";
        const string DFA132_specialS =
            "\x1f\uffff}>";
        const string DFA135_eotS =
            "\x0e\uffff";
        const string DFA135_eofS =
            "";
        const string DFA135_minS =
            "";
        const string DFA135_maxS =
            "";
        const string DFA135_acceptS =
            "";
        const string DFA135_specialS =
            "\x0e\uffff}>";
        const string DFA138_eotS =
            "\x0e\uffff";
        const string DFA138_eofS =
            "";
        const string DFA138_minS =
            "";
        const string DFA138_maxS =
            "";
        const string DFA138_acceptS =
            "";
        const string DFA138_specialS =
            "\x0e\uffff}>";
        const string DFA139_eotS =
            "\x0e\uffff";
        const string DFA139_eofS =
            "";
        const string DFA139_minS =
            "";
        const string DFA139_maxS =
            "";
        const string DFA139_acceptS =
            "";
        const string DFA139_specialS =
            "\x0e\uffff}>";
        /// <summary>
        /// DFA150 is the only DFA whose tables begin with \x11. Its field is declared before
        /// dfa147, yet it is still matched only by number.
        /// </summary>
        const string DFA150_eotS =
            "\x11\uffff";
        const string DFA150_eofS =
            "";
        const string DFA150_minS =
            "";
        const string DFA150_maxS =
            "";
        const string DFA150_acceptS =
            "";
        const string DFA150_specialS =
            "\x11\uffff}>";
        const string DFA147_eotS =
            "\x0e\uffff";
        const string DFA147_eofS =
            "";
        const string DFA147_minS =
            "";
        const string DFA147_maxS =
            "";
        const string DFA147_acceptS =
            "";
        const string DFA147_specialS =
            "\x0e\uffff}>";
        const string DFA153_eotS =
            "\x0e\uffff";
        const string DFA153_eofS =
            "";
        const string DFA153_minS =
            "";
        const string DFA153_maxS =
            "";
        const string DFA153_acceptS =
            "";
        const string DFA153_specialS =
            "\x0e\uffff}>";
        /// <summary>
        /// DFA168 is the last set of constants, and its number pairs with dfa168, the last DFA
        /// field declared above.
        /// </summary>
        const string DFA168_eotS =
            "\x0e\uffff";
        const string DFA168_eofS =
            "";
        const string DFA168_minS =
            "";
        const string DFA168_maxS =
            "";
        const string DFA168_acceptS =
            "";
        /// <summary>
        /// Like most special tables here, this one is its eot text followed by "}&gt;".
        /// </summary>
        const string DFA168_specialS =
            "\x0e\uffff}>";
    }
}
