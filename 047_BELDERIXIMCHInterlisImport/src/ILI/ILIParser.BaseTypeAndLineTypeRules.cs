/*
 * Reads attribute type declarations from an Antlr.Runtime token stream and builds AttributeType
 * objects: two-number ranges after the k_DIM1 and k_DIM2 keywords, angles in three units,
 * bracketed intervals, text with a length, dates, alignments, polylines, and nested enumerations
 * written into a caller's Enumeration. Each rule skips optional leading whitespace, wraps every
 * sub-rule call in PushFollow and state._fsp-- to keep the follow stack balanced, returns at once
 * when state.failed is set, and creates objects only when state.backtracking is 0. Syntax errors
 * are reported and recovered inside the rule, which then returns null unless its result was
 * already built.
 */
namespace BELDERIX.IM.CH.InterlisImport.ILI {
  public partial class ILIParser : Antlr.Runtime.Parser {

    // $ANTLR start "laenge"
    public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType laenge () {
      // Stays null unless every step below succeeds on a real pass; the early returns and the
      // catch block all hand back this default.
      BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType result = default(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType);

      // Both bounds are only overwritten by decNumber and are read only by the final action, which
      // runs after both have been parsed.
      double dim_0_1 = 0;
      double dim_4_5 = 0;

      try {
        // ILIGrammar.g:491:4: ( ws )? k_DIM1 ws dim_0_1= decNumber ws dim_4_5= decNumber
        {
        // ILIGrammar.g:491:4: ( ws )?
        int alt119 = 2;

        // LA(1) peeks at the type of the next token without consuming it, so deciding whether to
        // skip whitespace costs no input.
        int LA119_0 = input.LA (1);

        // Leading whitespace is optional: any token from NEWLINE to WHITESPACE, or EXCLAMATION
        // and SLASH, starts the ws rule, and anything else skips it.
        if ((LA119_0 >= NEWLINE && LA119_0 <= WHITESPACE) || LA119_0 == EXCLAMATION || LA119_0 == SLASH) {
          alt119 = 1;
        }

        switch (alt119) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            // PushFollow records which tokens may follow ws at this point so that error recovery
            // can resynchronise; the state._fsp-- after the call pops that entry again, and the
            // two must stay paired or the follow stack drifts for every later rule.
            PushFollow (FOLLOW_ws_in_laenge3974);
            ws ();
            state._fsp--;
            // state.failed is raised instead of an exception while backtracking; returning at once
            // unwinds the speculative attempt without building anything, so result is still null
            // here.
            if (state.failed)
              return result;

            }
            break;
        }

        // The keyword is its own rule rather than a single token, so it gets the same follow-stack
        // bookkeeping and failure check as ws.
        PushFollow (FOLLOW_k_DIM1_in_laenge3977);
        k_DIM1 ();
        state._fsp--;
        if (state.failed)
          return result;

        // Unlike the leading one, this whitespace is mandatory: ws is called unconditionally, so a
        // keyword immediately followed by a number fails here.
        PushFollow (FOLLOW_ws_in_laenge3979);
        ws ();
        state._fsp--;
        if (state.failed)
          return result;

        PushFollow (FOLLOW_decNumber_in_laenge3983);
        // First number of the pair, kept as a double for the Length constructor.
        dim_0_1 = decNumber ();
        state._fsp--;
        if (state.failed)
          return result;

        PushFollow (FOLLOW_ws_in_laenge3985);
        ws ();
        state._fsp--;
        if (state.failed)
          return result;

        PushFollow (FOLLOW_decNumber_in_laenge3989);
        // Second number, separated from the first by the mandatory ws above.
        dim_4_5 = decNumber ();
        state._fsp--;
        if (state.failed)
          return result;


        			// Actions run only when not backtracking, so a speculative pass over this rule
        			// allocates nothing; on a real pass the keyword, 0.0 and 999.99 yield
        			// Length(0.0, 999.99), the numbers passed in input order with no check that
        			// the first is smaller.
        			if ( state.backtracking == 0 ) {
        			result = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Length( dim_0_1, dim_4_5 );
        			}

        }
      }
      catch (Antlr.Runtime.RecognitionException re) {
        // ReportError emits the message and Recover skips tokens until one in the current follow
        // set appears; the method then returns normally, so the caller keeps parsing and receives
        // null.
        ReportError (re);
        Recover (input, re);
      } finally {
      }
      return result;
    }
    // $ANTLR end "laenge"


    // $ANTLR start "flaechenmass"
    public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType flaechenmass () {
      BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType result = default(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType);

      double dim_0_1 = 0;
      double dim_4_5 = 0;

      try {
        // ILIGrammar.g:502:4: ( ws )? k_DIM2 ws dim_0_1= decNumber ws dim_4_5= decNumber
        {
        // ILIGrammar.g:502:4: ( ws )?
        int alt122 = 2;

        int LA122_0 = input.LA (1);

        // The range test NEWLINE..WHITESPACE relies on those token types being numbered
        // consecutively, with EXCLAMATION and SLASH added as further whitespace starters.
        if ((LA122_0 >= NEWLINE && LA122_0 <= WHITESPACE) || LA122_0 == EXCLAMATION || LA122_0 == SLASH) {
          alt122 = 1;
        }

        switch (alt122) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_flaechenmass4007);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        // Same sequence as laenge, but the keyword rule is k_DIM2 and the pair of numbers becomes
        // an Area instead of a Length.
        PushFollow (FOLLOW_k_DIM2_in_flaechenmass4010);
        k_DIM2 ();
        state._fsp--;
        if (state.failed)
          return result;

        PushFollow (FOLLOW_ws_in_flaechenmass4012);
        ws ();
        state._fsp--;
        if (state.failed)
          return result;

        PushFollow (FOLLOW_decNumber_in_flaechenmass4016);
        // Lower value of the pair; like the upper one it must be separated by mandatory
        // whitespace.
        dim_0_1 = decNumber ();
        state._fsp--;
        if (state.failed)
          return result;

        PushFollow (FOLLOW_ws_in_flaechenmass4018);
        ws ();
        state._fsp--;
        if (state.failed)
          return result;

        PushFollow (FOLLOW_decNumber_in_flaechenmass4022);
        dim_4_5 = decNumber ();
        state._fsp--;
        if (state.failed)
          return result;


        			if ( state.backtracking == 0 ) {
        			// Area receives both numbers unchanged in input order; 0.0 and 5000.0 on a
        			// real pass give Area(0.0, 5000.0).
        			result = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Area( dim_0_1, dim_4_5 );
        			}

        }
      }
      catch (Antlr.Runtime.RecognitionException re) {
        // As in laenge, a recognition error ends here and the method returns null after recovery.
        ReportError (re);
        Recover (input, re);
      } finally {
      }
      return result;
    }
    // $ANTLR end "flaechenmass"


    // $ANTLR start "winkel"
    public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType winkel () {
      BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType result = default(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType);

      // Shared by all three unit branches below; only one branch runs per call and each fills both
      // values the same way.
      double start_1 = 0;
      double stop_1 = 0;

      try {
        // ILIGrammar.g:513:4: ( ws )? ( k_RADIANS ws start_1= decNumber ws stop_1= decNumber | k_GRADS ws start_1= decNumber ws stop_1= decNumber | k_DEGREES ws start_1= decNumber ws stop_1= decNumber )
        {
        // ILIGrammar.g:513:4: ( ws )?
        int alt125 = 2;

        // Leading whitespace is consumed before the unit decision, so the lookahead below sees the
        // first token of the keyword itself.
        int LA125_0 = input.LA (1);

        if ((LA125_0 >= NEWLINE && LA125_0 <= WHITESPACE) || LA125_0 == EXCLAMATION || LA125_0 == SLASH) {
          alt125 = 1;
        }

        switch (alt125) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_winkel4040);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        // Chooses the unit keyword by its first token: CAP_G selects grads, CAP_D degrees,
        // CAP_R radians; every other token is a syntax error.
        int alt129 = 3;

        int LA129_0 = input.LA (1);

        switch (LA129_0) {
          case CAP_G: 
            alt129 = 2;
            break;
          case CAP_D: 
            alt129 = 3;
            break;
          default:
            if (LA129_0 == CAP_R) {
              alt129 = 1;
            } else {
              // While backtracking, an unexpected token marks the attempt as failed and returns
              // null instead of throwing, so an enclosing speculative attempt can try another
              // route.
              if (state.backtracking > 0) {state.failed = true; return result;}
              // Outside backtracking the exception is thrown and caught by the handler at the end
              // of this method, which reports and recovers, so winkel returns null to its caller.
              Antlr.Runtime.NoViableAltException nvae_d129s0 =
                new Antlr.Runtime.NoViableAltException("", 82, 0, input);

              throw nvae_d129s0;
            }
            break;
        }
        switch (alt129) {
          case 1: 
            // ILIGrammar.g:515:3: k_RADIANS ws start_1= decNumber ws stop_1= decNumber
            {
            // The keyword rule consumes the rest of the unit word whose first token was checked
            // above.
            PushFollow (FOLLOW_k_RADIANS_in_winkel4046);
            k_RADIANS ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_ws_in_winkel4048);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_decNumber_in_winkel4052);
            // Start value; the stop value follows after mandatory whitespace.
            start_1 = decNumber ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_ws_in_winkel4054);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_decNumber_in_winkel4058);
            stop_1 = decNumber ();
            state._fsp--;
            if (state.failed)
              return result;


            				if ( state.backtracking == 0 ) {
            				// Radians pass 0 and 2π, a full turn in radians, as the first two
            				// arguments, then the parsed start and stop; 0.0 and 6.28 on a real
            				// pass yield Angle(0, 6.283…, 0.0, 6.28).
            				result = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Angle( 0, 2*System.Math.PI, start_1, stop_1 );
            				}

            }
            break;
          case 2: 
            // ILIGrammar.g:521:6: k_GRADS ws start_1= decNumber ws stop_1= decNumber
            {
            // Same sequence as the radians branch, only with the grads keyword rule.
            PushFollow (FOLLOW_k_GRADS_in_winkel4066);
            k_GRADS ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_ws_in_winkel4070);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_decNumber_in_winkel4074);
            start_1 = decNumber ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_ws_in_winkel4076);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_decNumber_in_winkel4080);
            stop_1 = decNumber ();
            state._fsp--;
            if (state.failed)
              return result;


            				if ( state.backtracking == 0 ) {
            				// Grads pass the fixed pair 100 and -400 where radians used 0 and 2π;
            				// the parsed start and stop go into the last two arguments unchanged.
            				result = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Angle( 100, -400, start_1, stop_1 );
            				}

            }
            break;
          case 3: 
            // ILIGrammar.g:527:6: k_DEGREES ws start_1= decNumber ws stop_1= decNumber
            {
            // Same sequence again, with the degrees keyword rule.
            PushFollow (FOLLOW_k_DEGREES_in_winkel4088);
            k_DEGREES ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_ws_in_winkel4090);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_decNumber_in_winkel4094);
            start_1 = decNumber ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_ws_in_winkel4096);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            PushFollow (FOLLOW_decNumber_in_winkel4100);
            stop_1 = decNumber ();
            state._fsp--;
            if (state.failed)
              return result;


            				if ( state.backtracking == 0 ) {
            				// Degrees pass the fixed pair 90 and -360; 0.0 and 359.9 on a real
            				// pass give Angle(90, -360, 0.0, 359.9).
            				result = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Angle( 90, -360, start_1, stop_1 );
            				}

            }
            break;
        }

        }
      }
      catch (Antlr.Runtime.RecognitionException re) {
        // A NoViableAltException from the unit decision lands here as well, so an unknown unit
        // word yields a reported error and a null result.
        ReportError (re);
        Recover (input, re);
      } finally {
      }
      return result;
    }
    // $ANTLR end "winkel"


    // $ANTLR start "bereich"
    public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType bereich () {
      BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType result = default(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType);

      // @from and the later uses of from name the same variable; the @ prefix only escapes a
      // contextual keyword and is optional here.
      double @from = 0;
      double to = 0;

      try {
        // ILIGrammar.g:538:4: ( ws )? OPEN_SQ_BRACK ( ws )? from= decNumber ( ws )? POINT POINT ( ws )? to= decNumber ( ws )? CLOSE_SQ_BRACK
        {
        // ILIGrammar.g:538:4: ( ws )?
        int alt133 = 2;

        int LA133_0 = input.LA (1);

        if ((LA133_0 >= NEWLINE && LA133_0 <= WHITESPACE) || LA133_0 == EXCLAMATION || LA133_0 == SLASH) {
          alt133 = 1;
        }

        switch (alt133) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_bereich4121);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        // The opening bracket is a single token matched with Match, which consumes it or fails;
        // whitespace is optional around every part of the range after it.
        Match (input, OPEN_SQ_BRACK, FOLLOW_OPEN_SQ_BRACK_in_bereich4124); 
        if (state.failed)
          return result;
        // ILIGrammar.g:538:25: ( ws )?
        int alt134 = 2;

        int LA134_0 = input.LA (1);

        if ((LA134_0 >= NEWLINE && LA134_0 <= WHITESPACE) || LA134_0 == EXCLAMATION || LA134_0 == SLASH) {
          alt134 = 1;
        }

        switch (alt134) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_bereich4127);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        PushFollow (FOLLOW_decNumber_in_bereich4132);
        // Lower bound of the interval, read before the range separator.
        from = decNumber ();
        state._fsp--;
        if (state.failed)
          return result;
        // ILIGrammar.g:538:35: ( ws )?
        int alt135 = 2;

        int LA135_0 = input.LA (1);

        if ((LA135_0 >= NEWLINE && LA135_0 <= WHITESPACE) || LA135_0 == EXCLAMATION || LA135_0 == SLASH) {
          alt135 = 1;
        }

        switch (alt135) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_bereich4134);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        // The separator is two POINT tokens in a row with no whitespace allowed between them, so
        // ".." and " .. " are accepted but ". ." fails at the second Match.
        Match (input, POINT, FOLLOW_POINT_in_bereich4137); 
        if (state.failed)
          return result;
        Match (input, POINT, FOLLOW_POINT_in_bereich4139); 
        if (state.failed)
          return result;
        // ILIGrammar.g:538:45: ( ws )?
        int alt136 = 2;

        int LA136_0 = input.LA (1);

        if ((LA136_0 >= NEWLINE && LA136_0 <= WHITESPACE) || LA136_0 == EXCLAMATION || LA136_0 == SLASH) {
          alt136 = 1;
        }

        switch (alt136) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_bereich4141);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        PushFollow (FOLLOW_decNumber_in_bereich4146);
        // Upper bound, parsed after optional whitespace following the separator.
        to = decNumber ();
        state._fsp--;
        if (state.failed)
          return result;


        			if ( state.backtracking == 0 ) {
        			// The Interval is built before the trailing whitespace and closing bracket are
        			// checked, so an error at the bracket is reported yet the Interval is still
        			// returned; "[0 .. 100]" gives Interval(0, 100), bounds kept in input order.
        			result = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Interval( from, to );
        			}
        		// ILIGrammar.g:543:2: ( ws )?
        int alt137 = 2;

        int LA137_0 = input.LA (1);

        if ((LA137_0 >= NEWLINE && LA137_0 <= WHITESPACE) || LA137_0 == EXCLAMATION || LA137_0 == SLASH) {
          alt137 = 1;
        }

        switch (alt137) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_bereich4151);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        // The closing bracket completes the range; after it nothing more is consumed by this rule.
        Match (input, CLOSE_SQ_BRACK, FOLLOW_CLOSE_SQ_BRACK_in_bereich4154); 
        if (state.failed)
          return result;

        }
      }
      catch (Antlr.Runtime.RecognitionException re) {
        ReportError (re);
        Recover (input, re);
      } finally {
      }
      return result;
    }
    // $ANTLR end "bereich"


    // $ANTLR start "text"
    public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType text () {
      BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType result = default(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType);

      // posNumber yields a long; it is narrowed with an explicit int cast when the Text is built.
      long length = 0;

      try {
        // ILIGrammar.g:550:4: ( ws )? k_TEXT ( ws )? STAR ( ws )? length= posNumber
        {
        // ILIGrammar.g:550:4: ( ws )?
        int alt138 = 2;

        int LA138_0 = input.LA (1);

        if ((LA138_0 >= NEWLINE && LA138_0 <= WHITESPACE) || LA138_0 == EXCLAMATION || LA138_0 == SLASH) {
          alt138 = 1;
        }

        switch (alt138) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_text4168);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        // The keyword rule comes first; the length is only reached after the STAR token.
        PushFollow (FOLLOW_k_TEXT_in_text4171);
        k_TEXT ();
        state._fsp--;
        if (state.failed)
          return result;
        // ILIGrammar.g:550:16: ( ws )?
        int alt139 = 2;

        int LA139_0 = input.LA (1);

        if ((LA139_0 >= NEWLINE && LA139_0 <= WHITESPACE) || LA139_0 == EXCLAMATION || LA139_0 == SLASH) {
          alt139 = 1;
        }

        switch (alt139) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_text4173);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        // STAR separates keyword and length with optional whitespace on each side, so both the
        // spaced and the compact form parse to the same Text.
        Match (input, STAR, FOLLOW_STAR_in_text4176); 
        if (state.failed)
          return result;
        // ILIGrammar.g:550:28: ( ws )?
        int alt140 = 2;

        int LA140_0 = input.LA (1);

        if ((LA140_0 >= NEWLINE && LA140_0 <= WHITESPACE) || LA140_0 == EXCLAMATION || LA140_0 == SLASH) {
          alt140 = 1;
        }

        switch (alt140) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_text4178);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        PushFollow (FOLLOW_posNumber_in_text4181);
        // The length must come from posNumber, unlike the ranges above, which accept any
        // decNumber.
        length = posNumber ();
        state._fsp--;
        if (state.failed)
          return result;


        			if ( state.backtracking == 0 ) {
        			// The keyword, STAR and 30 on a real pass give Text(30).
        			result = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Text( (int) length );
        			}

        }
      }
      catch (Antlr.Runtime.RecognitionException re) {
        ReportError (re);
        Recover (input, re);
      } finally {
      }
      return result;
    }
    // $ANTLR end "text"


    // $ANTLR start "datum"
    public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType datum () {
      BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType result = default(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType);

      try {
        // ILIGrammar.g:561:3: ( ws )? k_DATE
        {
        // ILIGrammar.g:561:3: ( ws )?
        int alt141 = 2;

        // A date declaration is only its keyword with optional leading whitespace, so the
        // lookahead here is the only decision in the rule.
        int LA141_0 = input.LA (1);

        if ((LA141_0 >= NEWLINE && LA141_0 <= WHITESPACE) || LA141_0 == EXCLAMATION || LA141_0 == SLASH) {
          alt141 = 1;
        }

        switch (alt141) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_datum4200);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        PushFollow (FOLLOW_k_DATE_in_datum4203);
        k_DATE ();
        state._fsp--;
        if (state.failed)
          return result;


        			if ( state.backtracking == 0 ) {
        			// Date carries no parsed values; every date declaration yields an equal fresh
        			// object.
        			result = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Date();
        			}

        }
      }
      catch (Antlr.Runtime.RecognitionException re) {
        ReportError (re);
        Recover (input, re);
      } finally {
      }
      return result;
    }
    // $ANTLR end "datum"


    // $ANTLR start "aufzaehlung"
    public void aufzaehlung (BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Enumeration e) {
      // Returns nothing: each element is added to the caller's Enumeration e, which this rule,
      // element and every nested list share.
      try {
        // ILIGrammar.g:574:4: ( ws )? OPEN_BRACK element[e] ( ( ws )? COMMA element[e] )* ( ws )? CLOSE_BRACK
        {
        // ILIGrammar.g:574:4: ( ws )?
        int alt142 = 2;

        int LA142_0 = input.LA (1);

        if ((LA142_0 >= NEWLINE && LA142_0 <= WHITESPACE) || LA142_0 == EXCLAMATION || LA142_0 == SLASH) {
          alt142 = 1;
        }

        switch (alt142) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_aufzaehlung4222);
            ws ();
            state._fsp--;
            if (state.failed)
              return ;

            }
            break;
        }

        // The opening bracket must come first; without it the rule fails before touching e.
        Match (input, OPEN_BRACK, FOLLOW_OPEN_BRACK_in_aufzaehlung4225); 
        if (state.failed)
          return ;

        			// IncreaseLevel runs right after the opening bracket and DecreaseLevel after
        			// the closing one, so the AddElement calls for this list fall between them;
        			// for (a (b, c), d) the calls on e run Increase, a, Increase, b, c, Decrease,
        			// d, Decrease.
        			if ( state.backtracking == 0 ) {
        			e.IncreaseLevel();
        			}
        		// The first element sits outside the loop, so a list needs at least one entry and
        		// "()" fails here.
        		PushFollow (FOLLOW_element_in_aufzaehlung4235);
        element(e);
        state._fsp--;
        if (state.failed)
          return ;
        // ILIGrammar.g:580:2: ( ( ws )? COMMA element[e] )*
        while (dfa94.Predict (input) == 1) {
          // ILIGrammar.g:580:4: ( ws )?
          int alt143 = 2;

          // Each pass of the loop, entered while dfa94.Predict returns 1, reads one further
          // comma-and-element pair, with optional whitespace before the comma.
          int LA143_0 = input.LA (1);

          if ((LA143_0 >= NEWLINE && LA143_0 <= WHITESPACE) || LA143_0 == EXCLAMATION || LA143_0 == SLASH) {
            alt143 = 1;
          }

          switch (alt143) {
            case 1: 
              // ILIGrammar.g:0:0: ws
              {
              PushFollow (FOLLOW_ws_in_aufzaehlung4241);
              ws ();
              state._fsp--;
              if (state.failed)
                return ;

              }
              break;
          }

          // The comma is required between entries; whitespace after it is left to the leading ws
          // of element.
          Match (input, COMMA, FOLLOW_COMMA_in_aufzaehlung4244); 
          if (state.failed)
            return ;
          PushFollow (FOLLOW_element_in_aufzaehlung4246);
          // Further entries go into the same e, so siblings are added in input order.
          element(e);
          state._fsp--;
          if (state.failed)
            return ;
        }

        // ILIGrammar.g:580:28: ( ws )?
        int alt145 = 2;

        // Reached once no further pair is predicted; the list may end with whitespace before the
        // closing bracket.
        int LA145_0 = input.LA (1);

        if ((LA145_0 >= NEWLINE && LA145_0 <= WHITESPACE) || LA145_0 == EXCLAMATION || LA145_0 == SLASH) {
          alt145 = 1;
        }

        switch (alt145) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_aufzaehlung4253);
            ws ();
            state._fsp--;
            if (state.failed)
              return ;

            }
            break;
        }

        Match (input, CLOSE_BRACK, FOLLOW_CLOSE_BRACK_in_aufzaehlung4256); 
        if (state.failed)
          return ;

        			if ( state.backtracking == 0 ) {
        			// Undoes the IncreaseLevel above, so the level on e is back where it was
        			// before this list when the caller continues.
        			e.DecreaseLevel();
        			}

        }
      }
      catch (Antlr.Runtime.RecognitionException re) {
        ReportError (re);
        Recover (input, re);
      } finally {
      }
      return ;
    }
    // $ANTLR end "aufzaehlung"


    // $ANTLR start "element"
    public void element (BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Enumeration e) {
      // Null until name succeeds; it is only used in the action that follows.
      string ident = default(string);

      try {
        // ILIGrammar.g:585:4: ( ws )? ident= name (aufzaehlung[e] )?
        {
        // ILIGrammar.g:585:4: ( ws )?
        int alt146 = 2;

        int LA146_0 = input.LA (1);

        if ((LA146_0 >= NEWLINE && LA146_0 <= WHITESPACE) || LA146_0 == EXCLAMATION || LA146_0 == SLASH) {
          alt146 = 1;
        }

        switch (alt146) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_element4275);
            ws ();
            state._fsp--;
            if (state.failed)
              return ;

            }
            break;
        }

        PushFollow (FOLLOW_name_in_element4278);
        // Each entry starts with a name, which may itself be followed by a nested list.
        ident = name ();
        state._fsp--;
        if (state.failed)
          return ;

        			if ( state.backtracking == 0 ) {
        			// The entry is added and handed to Item before any nested list is parsed, so
        			// on a real pass a parent name always precedes its children on e.
        			Item( e.AddElement( ident ) );
        			}
        		// ILIGrammar.g:590:2: (aufzaehlung[e] )?
        int alt147 = 2;
        // dfa97.Predict decides whether a nested bracketed list follows the name; any other
        // prediction leaves the entry without children.
        alt147 = dfa97.Predict (input);
        switch (alt147) {
          case 1: 
            // ILIGrammar.g:0:0: aufzaehlung[e]
            {
            PushFollow (FOLLOW_aufzaehlung_in_element4288);
            // Recurses into aufzaehlung with the same e, so nested entries land in the one
            // Enumeration rather than in a new object.
            aufzaehlung(e);
            state._fsp--;
            if (state.failed)
              return ;

            }
            break;

        }

        }
      }
      catch (Antlr.Runtime.RecognitionException re) {
        ReportError (re);
        Recover (input, re);
      } finally {
      }
      return ;
    }
    // $ANTLR end "element"


    // $ANTLR start "horizAlignment"
    public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType horizAlignment () {
      // Null unless the keyword is matched on a real pass.
      BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType result = default(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType);

      try {
        // ILIGrammar.g:595:3: ( ws )? k_HALIGNMENT
        {
        // ILIGrammar.g:595:3: ( ws )?
        int alt148 = 2;

        int LA148_0 = input.LA (1);

        if ((LA148_0 >= NEWLINE && LA148_0 <= WHITESPACE) || LA148_0 == EXCLAMATION || LA148_0 == SLASH) {
          alt148 = 1;
        }

        switch (alt148) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_horizAlignment4304);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        PushFollow (FOLLOW_k_HALIGNMENT_in_horizAlignment4307);
        k_HALIGNMENT ();
        state._fsp--;
        if (state.failed)
          return result;


        			if ( state.backtracking == 0 ) {
        			// A horizontal alignment has no parameters, so only the keyword decides this
        			// result.
        			result = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.HorizAlignment();
        			}

        }
      }
      catch (Antlr.Runtime.RecognitionException re) {
        ReportError (re);
        Recover (input, re);
      } finally {
      }
      return result;
    }
    // $ANTLR end "horizAlignment"


    // $ANTLR start "vertAlignment"
    public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType vertAlignment () {
      // Null unless the keyword is matched on a real pass.
      BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType result = default(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType);

      try {
        // ILIGrammar.g:605:3: ( ws )? k_VALIGNMENT
        {
        // ILIGrammar.g:605:3: ( ws )?
        int alt149 = 2;

        int LA149_0 = input.LA (1);

        if ((LA149_0 >= NEWLINE && LA149_0 <= WHITESPACE) || LA149_0 == EXCLAMATION || LA149_0 == SLASH) {
          alt149 = 1;
        }

        switch (alt149) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_vertAlignment4327);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        PushFollow (FOLLOW_k_VALIGNMENT_in_vertAlignment4330);
        k_VALIGNMENT ();
        state._fsp--;
        if (state.failed)
          return result;


        			if ( state.backtracking == 0 ) {
        			// The vertical counterpart also takes no parameters and is built only on a
        			// real pass.
        			result = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.VertAlignment();
        			}

        }
      }
      catch (Antlr.Runtime.RecognitionException re) {
        ReportError (re);
        Recover (input, re);
      } finally {
      }
      return result;
    }
    // $ANTLR end "vertAlignment"


    // $ANTLR start "linientyp"
    public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType linientyp () {
      BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType result = default(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType);

      // cutDef stays null unless schnittdef is parsed, and @base stays null unless the
      // stuetzpunkte_base branch is taken; both reach the Line constructor as they are.
      double? cutDef = default(double?);
      string @base = default(string);
      System.Collections.Generic.List<BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape> f = default(System.Collections.Generic.List<BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape>);
      BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType stuetz = default(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType);

      try {
        // ILIGrammar.g:617:4: ( ws )? k_POLYLINE form[null] stuetzpunkte ( ( ws schnittdef[0,0,0,0] )? | stuetzpunkte_base ( ( ws )? schnittdef[0,0,0,0] )? )
        {
        // ILIGrammar.g:617:4: ( ws )?
        int alt150 = 2;

        int LA150_0 = input.LA (1);

        if ((LA150_0 >= NEWLINE && LA150_0 <= WHITESPACE) || LA150_0 == EXCLAMATION || LA150_0 == SLASH) {
          alt150 = 1;
        }

        switch (alt150) {
          case 1: 
            // ILIGrammar.g:0:0: ws
            {
            PushFollow (FOLLOW_ws_in_linientyp4350);
            ws ();
            state._fsp--;
            if (state.failed)
              return result;

            }
            break;
        }

        // The polyline keyword must come first; form and stuetzpunkte then follow without any
        // whitespace check of their own in this rule.
        PushFollow (FOLLOW_k_POLYLINE_in_linientyp4353);
        k_POLYLINE ();
        state._fsp--;
        if (state.failed)
          return result;
        PushFollow (FOLLOW_form_in_linientyp4356);
        // f holds the list of Shape values from form and is passed on unchanged.
        f = form();
        state._fsp--;
        if (state.failed)
          return result;
        PushFollow (FOLLOW_stuetzpunkte_in_linientyp4359);
        // stuetz holds the AttributeType returned by stuetzpunkte and becomes the second argument
        // of Line.
        stuetz = stuetzpunkte();
        state._fsp--;
        if (state.failed)
          return result;
        // ILIGrammar.g:619:4: ( ( ws schnittdef[0,0,0,0] )? | stuetzpunkte_base ( ( ws )? schnittdef[0,0,0,0] )? )
        int alt155 = 2;

        // dfa104.Predict chooses between the two tails: 1 for an optional ws plus schnittdef pair,
        // 2 for stuetzpunkte_base followed by an optional schnittdef.
        alt155 = dfa104.Predict (input);
        switch (alt155) {
          case 1: 
            // ILIGrammar.g:619:42: ( ws schnittdef[0,0,0,0] )?
            {
            int alt151 = 2;

            // Here whitespace is required before schnittdef, and the choice is made by
            // dfa101.Predict over the input rather than by a one-token whitespace check.
            alt151 = dfa101.Predict (input);
            switch (alt151) {
              case 1: 
                {
                PushFollow (FOLLOW_ws_in_linientyp4364);
                ws ();
                state._fsp--;
                if (state.failed)
                  return result;

                PushFollow (FOLLOW_schnittdef_in_linientyp4368);
                cutDef = schnittdef();
                state._fsp--;
                if (state.failed)
                  return result;

                }
                break;

            }

            }
            break;
          case 2: 
            // ILIGrammar.g:619:69: stuetzpunkte_base ( ( ws )? schnittdef[0,0,0,0] )?
            {
            PushFollow (FOLLOW_stuetzpunkte_base_in_linientyp4377);
            // Only this branch sets @base; in branch 1 it stays null.
            @base = stuetzpunkte_base();
            state._fsp--;
            if (state.failed)
              return result;
            // ILIGrammar.g:619:85: ( ( ws )? schnittdef[0,0,0,0] )?
            int alt153 = 2;

            // After stuetzpunkte_base the whitespace before schnittdef is optional, unlike branch
            // 1 where ws is mandatory.
            alt153 = dfa103.Predict (input);
            switch (alt153) {
              case 1: 
                // ILIGrammar.g:619:112: ( ws )?
                {
                int alt152 = 2;

                int LA152_0 = input.LA (1);

                if ((LA152_0 >= NEWLINE && LA152_0 <= WHITESPACE) || LA152_0 == EXCLAMATION || LA152_0 == SLASH) {
                  alt152 = 1;
                }

                switch (alt152) {
                  case 1: 
                    // ILIGrammar.g:0:0: ws
                    {
                    PushFollow (FOLLOW_ws_in_linientyp4380);
                    ws ();
                    state._fsp--;
                    if (state.failed)
                      return result;

                    }
                    break;
                }

                PushFollow (FOLLOW_schnittdef_in_linientyp4385);
                // Same cut definition as in branch 1; whichever branch runs, cutDef is set at most
                // once.
                cutDef = schnittdef();
                state._fsp--;
                if (state.failed)
                  return result;

                }
                break;

            }


            }
            break;

        }


        			if ( state.backtracking == 0 ) {
        			// Line receives form, stuetzpunkte, base and cut definition in that order;
        			// with no base and no cut the call is Line(f, stuetz, null, null).
        			result = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Line( f, stuetz, @base, cutDef );
        			// Item receives the finished line, and only on a real pass, so speculative
        			// attempts never pass it anything.
        			Item( result );
        			}

        }
      }
      catch (Antlr.Runtime.RecognitionException re) {
        // On a recognition error before the action, null is returned and Item is not called for
        // this line.
        ReportError (re);
        Recover (input, re);
      } finally {
      }
      return result;
    }
    // $ANTLR end "linientyp"

  }
}
