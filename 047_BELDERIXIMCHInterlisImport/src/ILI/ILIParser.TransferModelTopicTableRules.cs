/*
 * Parses the top levels of a transfer description by recursive descent on the ANTLR runtime.
 * transfer drives the run: it calls wertebereichdef for domain lists and datenmodell for the
 * model. datenmodell calls thema for each topic, thema calls tabelle for each table, and tabelle
 * calls identifikationen. Every rule follows one pattern: a subrule call sits between PushFollow
 * and a state._fsp decrement, and a set state.failed makes the rule return at once. Transfer,
 * DataModel, Topic, Table, Domain and Identifications objects are only created or changed inside
 * state.backtracking == 0 guards, so a speculative parse consumes tokens without building
 * anything. A RecognitionException is reported and recovered from inside the rule where it occurs,
 * and that rule then returns whatever it had built so far.
 */
namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    using System.Collections.Generic;
    using System.Text;
    using Antlr.Runtime;
    using Antlr.Runtime.Tree;
    using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.PlaneGeometry;
    using Autodesk.Map.IM.AreaTopology;
    using Autodesk.Map.IM.LogicalTopology;
    using Autodesk.Map.IM.Data.UnitSupport;
public partial class ILIParser : Parser {

    /// <summary>
    /// Top-level rule, in this order: optional ws, TRANSFER, name, ';', an optional domain block, a
    /// required model, optional derivatives, zero or more views, then format and encoding. It
    /// returns the Transfer, or null if the header before ';' did not match.
    /// </summary>
    public Transfer transfer() {
        Transfer result = null;

      	string inner1 = null;
        IList<Domain> domain = null;
        DataModel datamodel = null;
        Derivatives derivatives = null;
        View view = null;
        Format dataFormat = null;
        Encoding encoding = null;

        try {
            {
            // Alternative 2 skips the optional ws, and only a whitespace lookahead switches to
            // alternative 1. The same two-way choice is repeated for each optional ws in these
            // rules.
            int alt19 = 2;
            int LA19_0 = input.LA(1);

            // Whitespace tokens are NEWLINE through WHITESPACE plus EXCLAMATION and SLASH.
            // Each optional ws() is entered only on these, so leading whitespace is allowed but
            // never required.
            if ( (LA19_0 == EXCLAMATION || (LA19_0 >= NEWLINE && LA19_0 <= WHITESPACE) || LA19_0 == SLASH) ) {
                alt19 = 1;
            }
            switch (alt19) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_transfer2669);
                    ws();

                    // Pops the follow set pushed before the call. Each PushFollow needs this
                    // matching decrement, or error recovery in later rules would read a follow set
                    // that no longer applies.
                    state._fsp--;
                    // A failed state only arises while backtracking. Returning here ends the
                    // speculative attempt with result still null, since no action has run.
                    if (state.failed) return result;

                    }
                    break;

            }

            PushFollow(FOLLOW_k_TRANSFER_in_transfer2672);
            // The TRANSFER keyword must be followed by whitespace, because this ws call has no
            // lookahead test around it.
            k_TRANSFER();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_ws_in_transfer2674);
            ws();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_name_in_transfer2676);
            inner1 = name();

            state._fsp--;
            if (state.failed) return result;
            int alt20 = 2;
            int LA20_0 = input.LA(1);

            if ( (LA20_0 == EXCLAMATION || (LA20_0 >= NEWLINE && LA20_0 <= WHITESPACE) || LA20_0 == SLASH) ) {
                alt20 = 1;
            }
            switch (alt20) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_transfer2678);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            // The header ends at the semicolon. The Transfer is created only after the whole
            // header has matched, so a broken header leaves result null.
            Match(input,SEMICOLON,FOLLOW_SEMICOLON_in_transfer2681); if (state.failed) return result;
            if ( state.backtracking == 0 ) {
               // Item gets the Transfer here, right after the header, and again at the end of the
               // rule, once format and encoding have been set.
               result = new Transfer(inner1); Item(result); 
            }
            int alt21 = 2;
            // The DOMAIN block and the model can both start with optional whitespace, so a single
            // token cannot tell them apart. The DFA prediction looks further ahead to decide
            // whether domains come first.
            alt21 = dfa20.Predict(input);
            switch (alt21) {
                case 1 :
                    {
                    PushFollow(FOLLOW_wertebereichdef_in_transfer2690);
                    domain = wertebereichdef();

                    state._fsp--;
                    if (state.failed) return result;
                    if ( state.backtracking == 0 ) {

                      		// Top-level domains are added to the Transfer one at a time, in the
                      		// order wertebereichdef returned them, which is their source order.
                      		foreach ( Domain d in domain )
                      		{
                      			result.Add(d);
                      		}
                      	
                    }

                    }
                    break;

            }

            PushFollow(FOLLOW_datenmodell_in_transfer2703);
            // The model is mandatory. If datenmodell recovered from an error, whatever it returned
            // (possibly null) is still stored as the Model.
            datamodel = datenmodell();

            state._fsp--;
            if (state.failed) return result;
            if ( state.backtracking == 0 ) {
               result.Model = datamodel; 
            }
            int alt22 = 2;
            // Derivatives are optional. When the prediction skips them, result.Derivatives is
            // never assigned in this rule.
            alt22 = dfa21.Predict(input);
            switch (alt22) {
                case 1 :
                    {
                    PushFollow(FOLLOW_auswertungen_in_transfer2715);
                    derivatives = auswertungen();

                    state._fsp--;
                    if (state.failed) return result;
                    if ( state.backtracking == 0 ) {
                       result.Derivatives = derivatives; 
                    }

                    }
                    break;

            }

            if ( state.backtracking == 0 ) {

              		// Runs once the model and any derivatives are attached, and before the view
              		// loop below. It therefore sees none of the views parsed afterwards.
              		result.ResolveReferenceAttributes();
              	
            }
            do {
                int alt23 = 2;
                // Zero or more views follow. Each one is added to the Transfer as soon as it is
                // parsed, and the default branch leaves the loop through the label below.
                alt23 = dfa22.Predict(input);
                switch (alt23) {
            	case 1 :
            	    {
            	    PushFollow(FOLLOW_sicht_in_transfer2739);
            	    view = sicht();

            	    state._fsp--;
            	    if (state.failed) return result;
            	    if ( state.backtracking == 0 ) {
            	       result.Add(view); 
            	    }

            	    }
            	    break;

            	default:
            	    goto loop23;
                }
            } while (true);

            loop23:
                ;	// Stops C# compiler whinging that label 'loop23' has no statements

            PushFollow(FOLLOW_format_in_transfer2754);
            // Format and then encoding are both required, in this fixed order, after the last
            // view.
            dataFormat = format();

            state._fsp--;
            if (state.failed) return result;
            if ( state.backtracking == 0 ) {
               result.Format = dataFormat; 
            }
            PushFollow(FOLLOW_kodierung_in_transfer2765);
            encoding = kodierung();

            state._fsp--;
            if (state.failed) return result;
            if ( state.backtracking == 0 ) {
               result.Encoding = encoding; 
            }
            int alt24 = 2;
            int LA24_0 = input.LA(1);

            if ( (LA24_0 == EXCLAMATION || (LA24_0 >= NEWLINE && LA24_0 <= WHITESPACE) || LA24_0 == SLASH) ) {
                alt24 = 1;
            }
            switch (alt24) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_transfer2775);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            if ( state.backtracking == 0 ) {

              		// This second Item call happens only after every part, including format and
              		// encoding, has been assigned.
              		Item(result); 
              	
            }

            }

        }
        catch (RecognitionException re) {
            // Match failures in this rule land here. The error is reported, Recover skips tokens,
            // and the partly filled Transfer (or null) is returned.
            ReportError(re);
            Recover(input,re);
        }
        finally {
        }
        return result;
    }

    // $ANTLR end "transfer"


    // $ANTLR start "wertebereichdef"

    public IList<Domain> wertebereichdef() {
        // Parses one DOMAIN keyword followed by one or more "name = [OPTIONAL] type ;"
        // definitions. It returns them as a list in source order, and later definitions do not
        // repeat the DOMAIN keyword.
        IList<Domain> result = null;

      	string inner = null;
        AttributeType isOptional = null;
        string inner2 = null;
        AttributeType isOptional2 = null;

        try {
            {
             // The list is created outside the backtracking guard, so even a speculative call
             // returns a non-null list. isOptionalB records whether the definition being parsed
             // carried OPTIONAL.
             result = new List<Domain>(); bool isOptionalB = false; 
            int alt25 = 2;
            int LA25_0 = input.LA(1);

            if ( (LA25_0 == EXCLAMATION || (LA25_0 >= NEWLINE && LA25_0 <= WHITESPACE) || LA25_0 == SLASH) ) {
                alt25 = 1;
            }
            switch (alt25) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_wertebereichdef2805);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            PushFollow(FOLLOW_k_DOMAIN_in_wertebereichdef2808);
            k_DOMAIN();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_ws_in_wertebereichdef2811);
            ws();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_name_in_wertebereichdef2815);
            inner = name();

            state._fsp--;
            if (state.failed) return result;
            int alt26 = 2;
            int LA26_0 = input.LA(1);

            if ( (LA26_0 == EXCLAMATION || (LA26_0 >= NEWLINE && LA26_0 <= WHITESPACE) || LA26_0 == SLASH) ) {
                alt26 = 1;
            }
            switch (alt26) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_wertebereichdef2817);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            Match(input,EQUALS,FOLLOW_EQUALS_in_wertebereichdef2820); if (state.failed) return result;
            int alt27 = 2;
            // OPTIONAL may be preceded by whitespace, so the DFA looks past it to choose between
            // the OPTIONAL branch and going straight to the type.
            alt27 = dfa27.Predict(input);
            switch (alt27) {
                case 1 :
                    {
                    int alt28 = 2;
                    int LA28_0 = input.LA(1);

                    if ( (LA28_0 == EXCLAMATION || (LA28_0 >= NEWLINE && LA28_0 <= WHITESPACE) || LA28_0 == SLASH) ) {
                        alt28 = 1;
                    }
                    switch (alt28) {
                        case 1 :
                            {
                            PushFollow(FOLLOW_ws_in_wertebereichdef2825);
                            ws();

                            state._fsp--;
                            if (state.failed) return result;

                            }
                            break;

                    }

                    PushFollow(FOLLOW_k_OPTIONAL_in_wertebereichdef2828);
                    k_OPTIONAL();

                    state._fsp--;
                    if (state.failed) return result;
                    if ( state.backtracking == 0 ) {
                       isOptionalB = true; 
                    }

                    }
                    break;

            }

            PushFollow(FOLLOW_attributtyp_in_wertebereichdef2844);
            // isOptional receives the AttributeType returned by attributtyp. The OPTIONAL flag
            // itself is held in isOptionalB.
            isOptional = attributtyp();

            state._fsp--;
            if (state.failed) return result;
            int alt29 = 2;
            int LA29_0 = input.LA(1);

            if ( (LA29_0 == EXCLAMATION || (LA29_0 >= NEWLINE && LA29_0 <= WHITESPACE) || LA29_0 == SLASH) ) {
                alt29 = 1;
            }
            switch (alt29) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_wertebereichdef2846);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            Match(input,SEMICOLON,FOLLOW_SEMICOLON_in_wertebereichdef2849); if (state.failed) return result;
            if ( state.backtracking == 0 ) {

              		// The first definition is built from its name, type and flag. For "DOMAIN A =
              		// OPTIONAL T1; B = T2;", A is created here with the flag true.
              		Domain domain = new Domain(inner, isOptional, isOptionalB);
              		
              		result.Add(domain);
              		
              		Item(domain);
              	
            }
            do {
                int alt34 = 2;
                // Predicts whether another "name = ..." definition follows under the same DOMAIN
                // keyword. If not, the loop ends and the list is returned as it stands.
                alt34 = dfa34.Predict(input);
                switch (alt34) {
            	case 1 :
            	    {
            	    int alt30 = 2;
            	    int LA30_0 = input.LA(1);

            	    if ( (LA30_0 == EXCLAMATION || (LA30_0 >= NEWLINE && LA30_0 <= WHITESPACE) || LA30_0 == SLASH) ) {
            	        alt30 = 1;
            	    }
            	    switch (alt30) {
            	        case 1 :
            	            {
            	            PushFollow(FOLLOW_ws_in_wertebereichdef2859);
            	            ws();

            	            state._fsp--;
            	            if (state.failed) return result;

            	            }
            	            break;

            	    }

            	    PushFollow(FOLLOW_name_in_wertebereichdef2864);
            	    // Continuation definitions begin directly with the name, after optional
            	    // whitespace. No keyword comes before it.
            	    inner2 = name();

            	    state._fsp--;
            	    if (state.failed) return result;
            	    int alt31 = 2;
            	    int LA31_0 = input.LA(1);

            	    if ( (LA31_0 == EXCLAMATION || (LA31_0 >= NEWLINE && LA31_0 <= WHITESPACE) || LA31_0 == SLASH) ) {
            	        alt31 = 1;
            	    }
            	    switch (alt31) {
            	        case 1 :
            	            {
            	            PushFollow(FOLLOW_ws_in_wertebereichdef2866);
            	            ws();

            	            state._fsp--;
            	            if (state.failed) return result;

            	            }
            	            break;

            	    }

            	    Match(input,EQUALS,FOLLOW_EQUALS_in_wertebereichdef2869); if (state.failed) return result;
            	    if ( state.backtracking == 0 ) {
            	       // The flag is reset for each continuation definition so that an OPTIONAL on
            	       // an earlier one does not carry over. In the example above, B gets false
            	       // even though A set it to true.
            	       isOptionalB = false; 
            	    }
            	    int alt32 = 2;
            	    alt32 = dfa32.Predict(input);
            	    switch (alt32) {
            	        case 1 :
            	            {
            	            int alt33 = 2;
            	            int LA33_0 = input.LA(1);

            	            if ( (LA33_0 == EXCLAMATION || (LA33_0 >= NEWLINE && LA33_0 <= WHITESPACE) || LA33_0 == SLASH) ) {
            	                alt33 = 1;
            	            }
            	            switch (alt33) {
            	                case 1 :
            	                    {
            	                    PushFollow(FOLLOW_ws_in_wertebereichdef2882);
            	                    ws();

            	                    state._fsp--;
            	                    if (state.failed) return result;

            	                    }
            	                    break;

            	            }

            	            PushFollow(FOLLOW_k_OPTIONAL_in_wertebereichdef2885);
            	            k_OPTIONAL();

            	            state._fsp--;
            	            if (state.failed) return result;
            	            if ( state.backtracking == 0 ) {
            	               isOptionalB = true; 
            	            }

            	            }
            	            break;

            	    }

            	    PushFollow(FOLLOW_attributtyp_in_wertebereichdef2904);
            	    isOptional2 = attributtyp();

            	    state._fsp--;
            	    if (state.failed) return result;
            	    int alt35 = 2;
            	    int LA35_0 = input.LA(1);

            	    if ( (LA35_0 == EXCLAMATION || (LA35_0 >= NEWLINE && LA35_0 <= WHITESPACE) || LA35_0 == SLASH) ) {
            	        alt35 = 1;
            	    }
            	    switch (alt35) {
            	        case 1 :
            	            {
            	            PushFollow(FOLLOW_ws_in_wertebereichdef2906);
            	            ws();

            	            state._fsp--;
            	            if (state.failed) return result;

            	            }
            	            break;

            	    }

            	    Match(input,SEMICOLON,FOLLOW_SEMICOLON_in_wertebereichdef2909); if (state.failed) return result;
            	    if ( state.backtracking == 0 ) {
            	      	
            	      		// Each later definition is appended after the first, so list order
            	      		// follows the source. Item is called once per Domain, with no second
            	      		// call.
            	      		Domain domain = new Domain(inner2, isOptional2, isOptionalB);
            	      		
            	      		result.Add(domain);
            	      		
            	      		Item(domain);
            	      	
            	    }

            	    }
            	    break;

            	default:
            	    goto loop34;
                }
            } while (true);

            loop34:
                ;	// Stops C# compiler whinging that label 'loop34' has no statements


            }

        }
        catch (RecognitionException re) {
            // After an error, the returned list holds only the definitions completed before the
            // failing token.
            ReportError(re);
            Recover(input,re);
        }
        finally {
        }
        return result;
    }

    // $ANTLR end "wertebereichdef"


    // $ANTLR start "datenmodell"

    public DataModel datenmodell() {
        // Parses "MODEL name", an optional domain block, zero or more topics, then "END name .".
        // Unlike topics and tables, the model name is not followed by '='.
        DataModel result = null;

      	string inner = null;
        string inner2 = null;
        IList<Domain> m = null;
        Topic t = null;

        try {
            {
            int alt35 = 2;
            int LA35_0 = input.LA(1);

            if ( (LA35_0 == EXCLAMATION || (LA35_0 >= NEWLINE && LA35_0 <= WHITESPACE) || LA35_0 == SLASH) ) {
                alt35 = 1;
            }
            switch (alt35) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_datenmodell2933);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            PushFollow(FOLLOW_k_MODEL_in_datenmodell2936);
            k_MODEL();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_ws_in_datenmodell2938);
            ws();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_name_in_datenmodell2942);
            inner = name();

            state._fsp--;
            if (state.failed) return result;
            if ( state.backtracking == 0 ) {
              	
              		// The DataModel is created directly after its name, so the domains and topics
              		// parsed next can be added to it.
              		result = new DataModel(inner);
              		Item(result);
              	
            }
            int alt36 = 2;
            // The DFA decides whether a domain block sits between the model name and the first
            // topic. Its domains are added to the model in source order.
            alt36 = dfa36.Predict(input);
            switch (alt36) {
                case 1 :
                    {
                    PushFollow(FOLLOW_wertebereichdef_in_datenmodell2953);
                    m = wertebereichdef();

                    state._fsp--;
                    if (state.failed) return result;
                    if ( state.backtracking == 0 ) {

                      		foreach ( Domain d in m )
                      		{
                      			result.Add(d);
                      		}
                      	
                    }

                    }
                    break;

            }

            do {
                int alt37 = 2;
                // Any number of topics, including none, may follow. Each one is added as soon as
                // thema returns.
                alt37 = dfa37.Predict(input);
                switch (alt37) {
            	case 1 :
            	    {
            	    PushFollow(FOLLOW_thema_in_datenmodell2968);
            	    t = thema();

            	    state._fsp--;
            	    if (state.failed) return result;
            	    if ( state.backtracking == 0 ) {
            	       result.Add(t); 
            	    }

            	    }
            	    break;

            	default:
            	    goto loop37;
                }
            } while (true);

            loop37:
                ;	// Stops C# compiler whinging that label 'loop37' has no statements

            int alt38 = 2;
            int LA38_0 = input.LA(1);

            if ( (LA38_0 == EXCLAMATION || (LA38_0 >= NEWLINE && LA38_0 <= WHITESPACE) || LA38_0 == SLASH) ) {
                alt38 = 1;
            }
            switch (alt38) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_datenmodell2983);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            PushFollow(FOLLOW_k_END_in_datenmodell2986);
            k_END();

            state._fsp--;
            if (state.failed) return result;
            if ( state.backtracking == 0 ) {
               // Item gets the model a second time, after END and before the closing name is read
               // and compared.
               Item(result); 
            }
            PushFollow(FOLLOW_ws_in_datenmodell2996);
            ws();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_name_in_datenmodell3000);
            inner2 = name();

            state._fsp--;
            if (state.failed) return result;
            if ( state.backtracking == 0 ) {
               // The name after END is checked against the opening name by AssertEquals. For
               // "MODEL M ... END M ." both are M; what a mismatch causes is up to AssertEquals.
               AssertEquals(inner, inner2); 
            }
            int alt39 = 2;
            int LA39_0 = input.LA(1);

            if ( (LA39_0 == EXCLAMATION || (LA39_0 >= NEWLINE && LA39_0 <= WHITESPACE) || LA39_0 == SLASH) ) {
                alt39 = 1;
            }
            switch (alt39) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_datenmodell3010);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            // A model closes with '.', as a topic does, while a table closes with ';'.
            Match(input,POINT,FOLLOW_POINT_in_datenmodell3013); if (state.failed) return result;

            }

        }
        catch (RecognitionException re) {
            ReportError(re);
            Recover(input,re);
        }
        finally {
        }
        return result;
    }

    // $ANTLR end "datenmodell"


    // $ANTLR start "thema"

    public Topic thema() {
        // Parses "TOPIC name =", one or more tables or domain blocks in any order, then "END name
        // .". It returns the Topic, or null if the header did not match.
        Topic result = null;

      	string inner = null;
        string inner2 = null;
        Table t = null;
        IList<Domain> m = null;

        try {
            {
            int alt40 = 2;
            int LA40_0 = input.LA(1);

            if ( (LA40_0 == EXCLAMATION || (LA40_0 >= NEWLINE && LA40_0 <= WHITESPACE) || LA40_0 == SLASH) ) {
                alt40 = 1;
            }
            switch (alt40) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_thema3028);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            PushFollow(FOLLOW_k_TOPIC_in_thema3031);
            k_TOPIC();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_ws_in_thema3033);
            ws();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_name_in_thema3037);
            inner = name();

            state._fsp--;
            if (state.failed) return result;
            int alt41 = 2;
            int LA41_0 = input.LA(1);

            if ( (LA41_0 == EXCLAMATION || (LA41_0 >= NEWLINE && LA41_0 <= WHITESPACE) || LA41_0 == SLASH) ) {
                alt41 = 1;
            }
            switch (alt41) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_thema3039);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            Match(input,EQUALS,FOLLOW_EQUALS_in_thema3042); if (state.failed) return result;
            if ( state.backtracking == 0 ) {
              	
              		result = new Topic(inner);
              		Item(result);
              	
            }
            // cnt42 counts loop passes. It enforces that a topic holds at least one table or
            // domain block.
            int cnt42 = 0;
            do {
                int alt42 = 3;
                // The prediction has three outcomes: 1 parses a table, 2 parses a domain block,
                // and 3 leaves the loop. Tables and domain blocks may therefore be interleaved.
                alt42 = dfa42.Predict(input);
                switch (alt42) {
            	case 1 :
            	    {
            	    PushFollow(FOLLOW_tabelle_in_thema3051);
            	    // The topic's own name is passed down, so each table's full name is qualified
            	    // by the topic it appears in.
            	    t = tabelle(inner);

            	    state._fsp--;
            	    if (state.failed) return result;
            	    if ( state.backtracking == 0 ) {
            	       result.Add(t); 
            	    }

            	    }
            	    break;
            	case 2 :
            	    {
            	    PushFollow(FOLLOW_wertebereichdef_in_thema3064);
            	    m = wertebereichdef();

            	    state._fsp--;
            	    if (state.failed) return result;
            	    if ( state.backtracking == 0 ) {

            	      		foreach ( Domain d in m ) 
            	      		{
            	      			result.Add(d);
            	      		}
            	      	
            	    }

            	    }
            	    break;

            	default:
            	    // The loop may end only after at least one pass. With none, a speculative
            	    // parse just fails. Otherwise an EarlyExitException is thrown, caught by this
            	    // rule's own handler, and the Topic without tables is returned after recovery.
            	    if (cnt42 >= 1) goto loop42;
            	    if (state.backtracking > 0) {state.failed = true; return result;}
                        EarlyExitException eee =
                            new EarlyExitException(42, input);
                        throw eee;
                }
                cnt42++;
            } while (true);

            loop42:
                ;	// Stops C# compiler whinging that label 'loop42' has no statements

            int alt43 = 2;
            int LA43_0 = input.LA(1);

            if ( (LA43_0 == EXCLAMATION || (LA43_0 >= NEWLINE && LA43_0 <= WHITESPACE) || LA43_0 == SLASH) ) {
                alt43 = 1;
            }
            switch (alt43) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_thema3077);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            PushFollow(FOLLOW_k_END_in_thema3080);
            k_END();

            state._fsp--;
            if (state.failed) return result;
            if ( state.backtracking == 0 ) {
               // Item gets the Topic again after END, in the same way as the model.
               Item(result); 
            }
            PushFollow(FOLLOW_ws_in_thema3090);
            ws();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_name_in_thema3094);
            inner2 = name();

            state._fsp--;
            if (state.failed) return result;
            if ( state.backtracking == 0 ) {
               // The closing name must match the TOPIC name, checked the same way as for the
               // model.
               AssertEquals(inner, inner2); 
            }
            int alt44 = 2;
            int LA44_0 = input.LA(1);

            if ( (LA44_0 == EXCLAMATION || (LA44_0 >= NEWLINE && LA44_0 <= WHITESPACE) || LA44_0 == SLASH) ) {
                alt44 = 1;
            }
            switch (alt44) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_thema3104);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            Match(input,POINT,FOLLOW_POINT_in_thema3107); if (state.failed) return result;

            }

        }
        catch (RecognitionException re) {
            ReportError(re);
            Recover(input,re);
        }
        finally {
        }
        return result;
    }

    // $ANTLR end "thema"

    // $ANTLR start "tabelle"

    public Table tabelle(string topicName) {
        // Parses "[OPTIONAL] TABLE name =", the attributes, the identification clause, then "END
        // name ;". topicName is the name of the enclosing topic, supplied by thema.
        Table result = null;

      	string inner = null;
        string inner2 = null;

        try {
            {
            int alt45 = 2;
            int LA45_0 = input.LA(1);

            if ( (LA45_0 == EXCLAMATION || (LA45_0 >= NEWLINE && LA45_0 <= WHITESPACE) || LA45_0 == SLASH) ) {
                alt45 = 1;
            }
            switch (alt45) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_tabelle3123);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            int alt46 = 2;
            int LA46_0 = input.LA(1);

            // OPTIONAL is recognised from its single leading capital-letter token. The whitespace
            // before it was already consumed above, and whitespace after it is required.
            if ( (LA46_0 == CAP_O) ) {
                alt46 = 1;
            }
            switch (alt46) {
                case 1 :
                    {
                    PushFollow(FOLLOW_k_OPTIONAL_in_tabelle3127);
                    k_OPTIONAL();

                    state._fsp--;
                    if (state.failed) return result;
                    PushFollow(FOLLOW_ws_in_tabelle3129);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            PushFollow(FOLLOW_k_TABLE_in_tabelle3134);
            k_TABLE();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_ws_in_tabelle3136);
            ws();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_name_in_tabelle3140);
            inner = name();

            state._fsp--;
            if (state.failed) return result;
            int alt47 = 2;
            int LA47_0 = input.LA(1);

            if ( (LA47_0 == EXCLAMATION || (LA47_0 >= NEWLINE && LA47_0 <= WHITESPACE) || LA47_0 == SLASH) ) {
                alt47 = 1;
            }
            switch (alt47) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_tabelle3142);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            Match(input,EQUALS,FOLLOW_EQUALS_in_tabelle3145); if (state.failed) return result;
            if ( state.backtracking == 0 ) {

              		// The table's name pairs the topic name with the table name. In "TOPIC T =
              		// TABLE X = ...", the table is named from "T" and "X".
              		result = new Table(new FullTableName(topicName, inner));
              		Item(result);
              	
            }
            PushFollow(FOLLOW_attribute_in_tabelle3153);
            // Attributes come before the identification clause. Both subrules receive the Table
            // and fill it.
            attribute(result);

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_identifikationen_in_tabelle3157);
            identifikationen(result);

            state._fsp--;
            if (state.failed) return result;
            int alt48 = 2;
            int LA48_0 = input.LA(1);

            if ( (LA48_0 == EXCLAMATION || (LA48_0 >= NEWLINE && LA48_0 <= WHITESPACE) || LA48_0 == SLASH) ) {
                alt48 = 1;
            }
            switch (alt48) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_tabelle3161);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            PushFollow(FOLLOW_k_END_in_tabelle3164);
            k_END();

            state._fsp--;
            if (state.failed) return result;
            if ( state.backtracking == 0 ) {
               // Item gets the Table again after END, before the closing name is compared.
               Item(result); 
            }
            PushFollow(FOLLOW_ws_in_tabelle3174);
            ws();

            state._fsp--;
            if (state.failed) return result;
            PushFollow(FOLLOW_name_in_tabelle3178);
            inner2 = name();

            state._fsp--;
            if (state.failed) return result;
            if ( state.backtracking == 0 ) {
               // The name after END must match the TABLE name, checked the same way as for topics.
               AssertEquals(inner, inner2); 
            }
            int alt49 = 2;
            int LA49_0 = input.LA(1);

            if ( (LA49_0 == EXCLAMATION || (LA49_0 >= NEWLINE && LA49_0 <= WHITESPACE) || LA49_0 == SLASH) ) {
                alt49 = 1;
            }
            switch (alt49) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_tabelle3188);
                    ws();

                    state._fsp--;
                    if (state.failed) return result;

                    }
                    break;

            }

            // Unlike models and topics, a table ends with a semicolon.
            Match(input,SEMICOLON,FOLLOW_SEMICOLON_in_tabelle3191); if (state.failed) return result;

            }

        }
        catch (RecognitionException re) {
            ReportError(re);
            Recover(input,re);
        }
        finally {
        }
        return result;
    }

    // $ANTLR end "tabelle"


    // $ANTLR start "identifikationen"

    public void identifikationen(IAttributeContainer container) {
        // Parses the identification clause of a container: either "NO IDENT", or "IDENT" followed
        // by one or more identdef entries, each of which is given the container.
        try {
            {
            int alt50 = 2;
            int LA50_0 = input.LA(1);

            if ( (LA50_0 == EXCLAMATION || (LA50_0 >= NEWLINE && LA50_0 <= WHITESPACE) || LA50_0 == SLASH) ) {
                alt50 = 1;
            }
            switch (alt50) {
                case 1 :
                    {
                    PushFollow(FOLLOW_ws_in_identifikationen3203);
                    ws();

                    state._fsp--;
                    if (state.failed) return ;

                    }
                    break;

            }

            if ( state.backtracking == 0 ) {
              	
              		// The container gets a new Identifications object before the form is known, so
              		// it is replaced even in the NO IDENT form. identdef is then given the
              		// container for each entry.
              		container.Identifications = new Identifications();
              		Item(container.Identifications);
              	
            }
            int alt52 = 2;
            int LA52_0 = input.LA(1);

            // The form is chosen from one capital-letter token: CAP_N selects NO IDENT and CAP_I
            // selects IDENT.
            if ( (LA52_0 == CAP_N) ) {
                alt52 = 1;
            }
            else if ( (LA52_0 == CAP_I) ) {
                alt52 = 2;
            }
            else {
                // Any other token fails a speculative parse. Otherwise a NoViableAltException is
                // thrown, which this rule's handler reports and recovers from.
                if (state.backtracking > 0) {state.failed = true; return ;}
                NoViableAltException nvae =
                    new NoViableAltException("", 53, 0, input);
                throw nvae;
            }
            switch (alt52) {
                case 1 :
                    {
                    PushFollow(FOLLOW_k_NO_in_identifikationen3217);
                    k_NO();

                    state._fsp--;
                    if (state.failed) return ;
                    PushFollow(FOLLOW_ws_in_identifikationen3219);
                    ws();

                    state._fsp--;
                    if (state.failed) return ;
                    PushFollow(FOLLOW_k_IDENT_in_identifikationen3221);
                    k_IDENT();

                    state._fsp--;
                    if (state.failed) return ;

                    }
                    break;
                case 2 :
                    {
                    PushFollow(FOLLOW_k_IDENT_in_identifikationen3226);
                    k_IDENT();

                    state._fsp--;
                    if (state.failed) return ;
                    PushFollow(FOLLOW_ws_in_identifikationen3228);
                    ws();

                    state._fsp--;
                    if (state.failed) return ;
                    PushFollow(FOLLOW_identdef_in_identifikationen3230);
                    // At least one identdef is required after "IDENT" and its whitespace.
                    identdef(container);

                    state._fsp--;
                    if (state.failed) return ;
                    do {
                        int alt53 = 2;
                        // Predicts whether a further identdef follows, allowing optional
                        // whitespace before it. Otherwise the clause ends.
                        alt53 = dfa52.Predict(input);
                        switch (alt53) {
                    	case 1 :
                    	    {
                    	    int alt54 = 2;
                    	    int LA54_0 = input.LA(1);

                    	    if ( (LA54_0 == EXCLAMATION || (LA54_0 >= NEWLINE && LA54_0 <= WHITESPACE) || LA54_0 == SLASH) ) {
                    	        alt54 = 1;
                    	    }
                    	    switch (alt54) {
                    	        case 1 :
                    	            {
                    	            PushFollow(FOLLOW_ws_in_identifikationen3236);
                    	            ws();

                    	            state._fsp--;
                    	            if (state.failed) return ;

                    	            }
                    	            break;

                    	    }

                    	    PushFollow(FOLLOW_identdef_in_identifikationen3239);
                    	    identdef(container);

                    	    state._fsp--;
                    	    if (state.failed) return ;

                    	    }
                    	    break;

                    	default:
                    	    goto loop53;
                        }
                    } while (true);

                    loop53:
                        ;	// Stops C# compiler whinging that label 'loop53' has no statements

                    }
                    break;

            }


            }

        }
        catch (RecognitionException re) {
            // After recovery, the container keeps the Identifications object assigned above
            // together with any entries identdef had already added to it.
            ReportError(re);
            Recover(input,re);
        }
        finally {
        }
        return ;
    }
}
}
