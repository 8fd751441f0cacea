/*
 * Parses view, format and encoding sections by recursive descent and turns them into View,
 * ViewConstraint, Format and Encoding objects. sicht builds a View and calls sichtdefinition for
 * every constraint in its rows, and kodierung calls font for an optional font clause before
 * reading the special characters and transfer id. Each sub-rule call is bracketed by PushFollow
 * and state._fsp--, which keeps the follow-set stack used for error recovery balanced. A set
 * state.failed makes each caller return at once. Object construction, AddConstraint and Item run
 * only when state.backtracking is zero, so speculative parsing builds nothing.
 */
#pragma warning disable 168, 219
#pragma warning disable 162

using System.Collections.Generic;
using Antlr.Runtime;
using Stack = System.Collections.Generic.Stack<object>;
using Antlr.Runtime.Tree;
using BELDERIX.IM.CH.InterlisImport.ILI.Views;
using BELDERIX.IM.CH.InterlisImport.ILI;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
public partial class ILIParser : Parser {

		// $ANTLR start "sicht"
		// ILI\\ILIParser.g:358:1: public sicht returns [View v] : ( ws )? k_VIEW ws name ws ( name ( ws )? POINT ( ws )? name ( ws )? COLON sichtdefinition ( ( ws )? COLON sichtdefinition )* ( ws )? ';' ( ws )? )* k_END ws name ( ws )? POINT ;
		public View sicht() /* throws RecognitionException [1] */
		{   
		    // Result of the rule. It stays null if parsing stops before the VIEW name is read, and
		    // it is returned partly filled (a View with only some constraints) if a syntax error
		    // occurs after the View has been created.
		    View v = null;

		    // n1 is the name after VIEW and n3 the name after END; the two are compared at the
		    // end. n and n2 are the two names of a row on either side of POINT, and s holds the
		    // most recent constraint parsed.
		    string n1 = null;
		    string n = null;
		    ViewConstraint s = null;
		    string n2 = null;
		    string n3 = null;
		    
		        // A RecognitionException thrown by any step below lands in the catch at the end of
		        // the method, which reports it, recovers and then returns whatever v holds at that
		        // moment.
		        try 
			{
			    // ILI\\ILIParser.g:359:2: ( ( ws )? k_VIEW ws name ws ( name ( ws )? POINT ( ws )? name ( ws )? COLON sichtdefinition ( ( ws )? COLON sichtdefinition )* ( ws )? ';' ( ws )? )* k_END ws name ( ws )? POINT )
			    // ILI\\ILIParser.g:360:2: ( ws )? k_VIEW ws name ws ( name ( ws )? POINT ( ws )? name ( ws )? COLON sichtdefinition ( ( ws )? COLON sichtdefinition )* ( ws )? ';' ( ws )? )* k_END ws name ( ws )? POINT
			    {
			    	// ILI\\ILIParser.g:360:3: ( ws )?
			    	int alt144 = 2;
			    	int LA144_0 = input.LA(1);
			    	
			    	// EXCLAMATION, SLASH and the NEWLINE..WHITESPACE range are the tokens that may
			    	// start ws. This same test guards every optional ws in this file, so a change
			    	// to ws's first set must be made in all of them.
			    	if ( (LA144_0 == EXCLAMATION || LA144_0 == SLASH || (LA144_0 >= NEWLINE && LA144_0 <= WHITESPACE)) )
			    	{
			    	    alt144 = 1;
			    	}
			    	// alt144 keeps its initial value 2 when the next token cannot start ws; the
			    	// switch then has no matching case and the optional ws is simply skipped
			    	// without consuming anything.
			    	switch (alt144) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: ws
			    	        {
			    	        	// PushFollow records the follow set that error recovery uses, and
			    	        	// the state._fsp-- after the call pops it again. The two must stay
			    	        	// paired on every path, or later recovery would work from the
			    	        	// wrong follow set.
			    	        	PushFollow(FOLLOW_ws_in_sicht5009);
			    	        	ws();
			    	        	state._fsp--;
			    	        	// While backtracking, a mismatch sets state.failed instead of
			    	        	// throwing; returning straight away passes that failure up to the
			    	        	// speculating caller, which can then try another alternative.
			    	        	if (state.failed) 
			    	        		return v;

			    	        }
			    	        break;

			    	}

			    	// Unlike the optional leading ws, the ws after VIEW and after the view name is
			    	// mandatory, so the keyword, the name and the first row must be separated.
			    	PushFollow(FOLLOW_k_VIEW_in_sicht5012);
			    	k_VIEW();
			    	state._fsp--;
			    	if (state.failed) 
			    		return v;
			    	PushFollow(FOLLOW_ws_in_sicht5014);
			    	ws();
			    	state._fsp--;
			    	if (state.failed) 
			    		return v;
			    	PushFollow(FOLLOW_name_in_sicht5018);
			    	n1 = name();
			    	state._fsp--;
			    	if (state.failed) 
			    		return v;
			    	PushFollow(FOLLOW_ws_in_sicht5020);
			    	ws();
			    	state._fsp--;
			    	if (state.failed) 
			    		return v;
			    	// The View is created as soon as its name is known so that the rows below have
			    	// an object to add constraints to. AddConstraint is guarded by the same
			    	// backtracking test, so v is never dereferenced while it is still null.
			    	if ( state.backtracking == 0 )
			    	{
			    	   	v = new View(n1); 
			    	   	Item(v); 
			    	}
			    	// ILI\\ILIParser.g:367:4: ( name ( ws )? POINT ( ws )? name ( ws )? COLON sichtdefinition ( ( ws )? COLON sichtdefinition )* ( ws )? ';' ( ws )? )*
			    	do 
			    	{
			    	    int alt148 = 2;
			    	    // A prediction DFA, not a single-token test, decides whether another row
			    	    // follows. Alternative 1 means another row; any other result leaves the
			    	    // loop, and the next token must then begin k_END.
			    	    alt148 = dfa150.Predict(input);
			    	    if (alt148 != 1)
			    	        break;

			    	    // ILI\\ILIParser.g:367:5: name ( ws )? POINT ( ws )? name ( ws )? COLON sichtdefinition ( ( ws )? COLON sichtdefinition )* ( ws )? ';' ( ws )?
			    	    PushFollow(FOLLOW_name_in_sicht5036);
			    	    // Each row starts with name POINT name, with optional ws around the POINT;
			    	    // n and n2 keep those two names for every AddConstraint call of the row.
			    	    n = name();
			    	    state._fsp--;
			    	    if (state.failed) 
			    	    	return v;
			    	    // ILI\\ILIParser.g:368:5: ( ws )?
			    	    int alt145 = 2;
			    	    int LA145_0 = input.LA(1);
			    	    
			    	    if ( (LA145_0 == EXCLAMATION || LA145_0 == SLASH || (LA145_0 >= NEWLINE && LA145_0 <= WHITESPACE)) )
			    	    {
			    	        alt145 = 1;
			    	    }
			    	    switch (alt145) 
			    	    {
			    	        case 1 :
			    	            // ILI\\ILIParser.g:0:0: ws
			    	            {
			    	            	PushFollow(FOLLOW_ws_in_sicht5038);
			    	            	ws();
			    	            	state._fsp--;
			    	            	if (state.failed) 
			    	            		return v;

			    	            }
			    	            break;

			    	    }

			    	    // Match consumes the expected token; on a mismatch it throws, or while
			    	    // backtracking it sets state.failed, which is tested on the same line.
			    	    this.Match(input,POINT,FOLLOW_POINT_in_sicht5041); if (state.failed) return v;
			    	    // ILI\\ILIParser.g:368:13: ( ws )?
			    	    int alt146 = 2;
			    	    int LA146_0 = input.LA(1);
			    	    
			    	    if ( (LA146_0 == EXCLAMATION || LA146_0 == SLASH || (LA146_0 >= NEWLINE && LA146_0 <= WHITESPACE)) )
			    	    {
			    	        alt146 = 1;
			    	    }
			    	    switch (alt146) 
			    	    {
			    	        case 1 :
			    	            // ILI\\ILIParser.g:0:0: ws
			    	            {
			    	            	PushFollow(FOLLOW_ws_in_sicht5043);
			    	            	ws();
			    	            	state._fsp--;
			    	            	if (state.failed) 
			    	            		return v;

			    	            }
			    	            break;

			    	    }

			    	    PushFollow(FOLLOW_name_in_sicht5048);
			    	    n2 = name();
			    	    state._fsp--;
			    	    if (state.failed) 
			    	    	return v;
			    	    // ILI\\ILIParser.g:368:26: ( ws )?
			    	    int alt147 = 2;
			    	    int LA147_0 = input.LA(1);
			    	    
			    	    if ( (LA147_0 == EXCLAMATION || LA147_0 == SLASH || (LA147_0 >= NEWLINE && LA147_0 <= WHITESPACE)) )
			    	    {
			    	        alt147 = 1;
			    	    }
			    	    switch (alt147) 
			    	    {
			    	        case 1 :
			    	            // ILI\\ILIParser.g:0:0: ws
			    	            {
			    	            	PushFollow(FOLLOW_ws_in_sicht5050);
			    	            	ws();
			    	            	state._fsp--;
			    	            	if (state.failed) 
			    	            		return v;

			    	            }
			    	            break;

			    	    }

			    	    // The first COLON and sichtdefinition of a row are mandatory, so a row has
			    	    // at least one constraint; further ones are read by the inner loop below.
			    	    this.Match(input,COLON,FOLLOW_COLON_in_sicht5053); if (state.failed) return v;
			    	    PushFollow(FOLLOW_sichtdefinition_in_sicht5060);
			    	    s = sichtdefinition();
			    	    state._fsp--;
			    	    if (state.failed) 
			    	    	return v;
			    	    if ( state.backtracking == 0 )
			    	    {
			    	       	// The first constraint of the row is added under the pair n, n2 read
			    	       	// above.
			    	       	v.AddConstraint(n, n2, s); 
			    	    }
			    	    // ILI\\ILIParser.g:371:5: ( ( ws )? COLON sichtdefinition )*
			    	    do 
			    	    {
			    	        int alt150 = 2;
			    	        // Decides whether another COLON sichtdefinition follows. Optional ws
			    	        // may precede both this COLON and the closing ';', so one token of
			    	        // lookahead is not enough and a prediction DFA looks further ahead;
			    	        // any result other than 1 ends the list.
			    	        alt150 = dfa147.Predict(input);
			    	        if (alt150 != 1)
			    	            break;

			    	        // ILI\\ILIParser.g:372:5: ( ws )? COLON sichtdefinition
			    	        // ILI\\ILIParser.g:372:5: ( ws )?
			    	        int alt149 = 2;
			    	        int LA149_0 = input.LA(1);
			    	        
			    	        if ( (LA149_0 == EXCLAMATION || LA149_0 == SLASH || (LA149_0 >= NEWLINE && LA149_0 <= WHITESPACE)) )
			    	        {
			    	            alt149 = 1;
			    	        }
			    	        switch (alt149) 
			    	        {
			    	            case 1 :
			    	                // ILI\\ILIParser.g:0:0: ws
			    	                {
			    	                	PushFollow(FOLLOW_ws_in_sicht5073);
			    	                	ws();
			    	                	state._fsp--;
			    	                	if (state.failed) 
			    	                		return v;

			    	                }
			    	                break;

			    	        }

			    	        this.Match(input,COLON,FOLLOW_COLON_in_sicht5076); if (state.failed) return v;
			    	        PushFollow(FOLLOW_sichtdefinition_in_sicht5080);
			    	        s = sichtdefinition();
			    	        state._fsp--;
			    	        if (state.failed) 
			    	        	return v;
			    	        if ( state.backtracking == 0 )
			    	        {
			    	           	// Every further constraint reuses the same n and n2. A row with
			    	           	// three COLON-separated definitions therefore makes three
			    	           	// AddConstraint calls, all with the same two names and in source
			    	           	// order.
			    	           	v.AddConstraint(n, n2, s); 
			    	        }
			    	    } while (true);

			    	    // ILI\\ILIParser.g:375:7: ( ws )?
			    	    int alt151 = 2;
			    	    int LA151_0 = input.LA(1);
			    	    
			    	    if ( (LA151_0 == EXCLAMATION || LA151_0 == SLASH || (LA151_0 >= NEWLINE && LA151_0 <= WHITESPACE)) )
			    	    {
			    	        alt151 = 1;
			    	    }
			    	    switch (alt151) 
			    	    {
			    	        case 1 :
			    	            // ILI\\ILIParser.g:0:0: ws
			    	            {
			    	            	PushFollow(FOLLOW_ws_in_sicht5096);
			    	            	ws();
			    	            	state._fsp--;
			    	            	if (state.failed) 
			    	            		return v;

			    	            }
			    	            break;

			    	    }

			    	    // The SEMICOLON ends the row; after the optional ws the outer loop asks
			    	    // its DFA again whether another row or END comes next.
			    	    this.Match(input,SEMICOLON,FOLLOW_SEMICOLON_in_sicht5099); if (state.failed) return v;
			    	    // ILI\\ILIParser.g:375:15: ( ws )?
			    	    int alt152 = 2;
			    	    int LA152_0 = input.LA(1);
			    	    
			    	    if ( (LA152_0 == EXCLAMATION || LA152_0 == SLASH || (LA152_0 >= NEWLINE && LA152_0 <= WHITESPACE)) )
			    	    {
			    	        alt152 = 1;
			    	    }
			    	    switch (alt152) 
			    	    {
			    	        case 1 :
			    	            // ILI\\ILIParser.g:0:0: ws
			    	            {
			    	            	PushFollow(FOLLOW_ws_in_sicht5101);
			    	            	ws();
			    	            	state._fsp--;
			    	            	if (state.failed) 
			    	            		return v;

			    	            }
			    	            break;

			    	    }

			    	} while (true);

			    	// ILI\\ILIParser.g:377:28: k_END
			    	PushFollow(FOLLOW_k_END_in_sicht5109);
			    	// END closes the list of rows; a view with no rows at all goes directly from
			    	// the mandatory ws after its name to here.
			    	k_END();
			    	state._fsp--;
			    	if (state.failed) 
			    		return v;
			    	if ( state.backtracking == 0 )
			    	{
			    	   	// Item is called with the same View a second time, now that all its
			    	   	// constraints have been added.
			    	   	Item(v); 
			    	}

			    	PushFollow(FOLLOW_ws_in_sicht5120);
			    	ws();
			    	state._fsp--;
			    	if (state.failed) 
			    		return v;
			    	PushFollow(FOLLOW_name_in_sicht5124);
			    	n3 = name();
			    	state._fsp--;
			    	if (state.failed) 
			    		return v;
			    	if ( state.backtracking == 0 )
			    	{
			    	   	// Compares the name after END with n1, the name given after VIEW; like the
			    	   	// other actions this runs only when not backtracking.
			    	   	AssertEquals(n1, n3); 
			    	}
			    	// ILI\\ILIParser.g:380:4: ( ws )?
			    	int alt153 = 2;
			    	int LA153_0 = input.LA(1);
			    	
			    	if ( (LA153_0 == EXCLAMATION || LA153_0 == SLASH || (LA153_0 >= NEWLINE && LA153_0 <= WHITESPACE)) )
			    	{
			    	    alt153 = 1;
			    	}
			    	switch (alt153) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: ws
			    	        {
			    	        	PushFollow(FOLLOW_ws_in_sicht5134);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return v;

			    	        }
			    	        break;

			    	}

			    	// The closing POINT ends the view. If it is missing, the exception goes to the
			    	// catch below and the complete View is still returned.
			    	this.Match(input,POINT,FOLLOW_POINT_in_sicht5137); if (state.failed) return v;

			    }

			}
		    catch (RecognitionException re)
		    {
		    	// ReportError records the syntax error and Recover skips input so parsing can go
		    	// on; v is then returned as built so far, possibly null or with only part of its
		    	// constraints.
		    	ReportError(re);
		    	Recover(input,re);
		    }
		    
		    return v;
		}

		// $ANTLR start "sichtdefinition"
		// ILI\\ILIParser.g:384:1: public sichtdefinition returns [ViewConstraint vc] : ( ws )? ( k_VERTEXINFO ws name wsNoExplanation explanation | k_WITH ws k_PERIPHERY ws name | k_CONTOUR ws name ( ws k_WITH ws k_PERIPHERY )? | SMALLER MINUS ( ws )? n= name ( ws )? POINT ( ws )? name ) ;
		public ViewConstraint sichtdefinition() /* throws RecognitionException [1] */
		{   
		    // Set by exactly one of the four alternatives to a VertexInfo, WithPeriphery, Contour
		    // or IncludeTable. It stays null if parsing fails or while backtracking.
		    ViewConstraint vc = null;

		    // n and n2 collect names, ex the text of an explanation, and p records whether a
		    // CONTOUR clause carried the optional WITH PERIPHERY suffix; p starts false so its
		    // absence yields false.
		    string n = null;
		    string n2 = null;
		    string ex = null;
		    bool p = false;

		    try 
			{
			    // ILI\\ILIParser.g:385:2: ( ( ws )? ( k_VERTEXINFO ws name wsNoExplanation explanation | k_WITH ws k_PERIPHERY ws name | k_CONTOUR ws name ( ws k_WITH ws k_PERIPHERY )? | SMALLER MINUS ( ws )? n= name ( ws )? POINT ( ws )? name ) )
			    // ILI\\ILIParser.g:386:2: ( ws )? ( k_VERTEXINFO ws name wsNoExplanation explanation | k_WITH ws k_PERIPHERY ws name | k_CONTOUR ws name ( ws k_WITH ws k_PERIPHERY )? | SMALLER MINUS ( ws )? n= name ( ws )? POINT ( ws )? name )
			    {
			    	// ILI\\ILIParser.g:386:3: ( ws )?
			    	int alt154 = 2;
			    	int LA154_0 = input.LA(1);
			    	
			    	if ( (LA154_0 == EXCLAMATION || LA154_0 == SLASH || (LA154_0 >= NEWLINE && LA154_0 <= WHITESPACE)) )
			    	{
			    	    alt154 = 1;
			    	}
			    	switch (alt154) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: ws
			    	        {
			    	        	PushFollow(FOLLOW_ws_in_sichtdefinition5157);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;

			    	        }
			    	        break;

			    	}

			    	// ILI\\ILIParser.g:387:2: ( k_VERTEXINFO ws name wsNoExplanation explanation | k_WITH ws k_PERIPHERY ws name | k_CONTOUR ws name ( ws k_WITH ws k_PERIPHERY )? | SMALLER MINUS ( ws )? n= name ( ws )? POINT ( ws )? name )
			    	int alt157 = 4;
			    	// The branch is picked from a single token. CAP_V, CAP_W, CAP_C and SMALLER are the first
			    	// tokens of the four alternatives in grammar order, and any other token is a
			    	// syntax error.
			    	switch ( input.LA(1) ) 
			    	{
			    	case CAP_V:
			    		{
			    	    alt157 = 1;
			    	    }
			    	    break;
			    	case CAP_W:
			    		{
			    	    alt157 = 2;
			    	    }
			    	    break;
			    	case CAP_C:
			    		{
			    	    alt157 = 3;
			    	    }
			    	    break;
			    	case SMALLER:
			    		{
			    	    alt157 = 4;
			    	    }
			    	    break;
			    		default:
			    		    // While backtracking, no alternative matching is reported by setting
			    		    // state.failed and returning null, so the speculating caller can try
			    		    // something else without an exception.
			    		    if ( state.backtracking > 0 ) {state.failed = true; return vc;}
			    		    NoViableAltException nvae_d157s0 =
			    		        new NoViableAltException("", 157, 0, input);
			    	
			    		    // This throw is inside the method's own try, so it is caught below,
			    		    // reported and recovered from, and the method returns null.
			    		    throw nvae_d157s0;
			    	}
			    	
			    	switch (alt157) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:388:5: k_VERTEXINFO ws name wsNoExplanation explanation
			    	        {
			    	        	// VERTEXINFO form: keyword, ws, a name, then wsNoExplanation and
			    	        	// an explanation, giving VertexInfo(n, ex). The whitespace here is
			    	        	// wsNoExplanation, so it cannot absorb the explanation that must
			    	        	// follow.
			    	        	PushFollow(FOLLOW_k_VERTEXINFO_in_sichtdefinition5165);
			    	        	k_VERTEXINFO();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	PushFollow(FOLLOW_ws_in_sichtdefinition5167);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	PushFollow(FOLLOW_name_in_sichtdefinition5171);
			    	        	n = name();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	PushFollow(FOLLOW_wsNoExplanation_in_sichtdefinition5173);
			    	        	wsNoExplanation();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	PushFollow(FOLLOW_explanation_in_sichtdefinition5175);
			    	        	ex = explanation();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	if ( state.backtracking == 0 )
			    	        	{
			    	        	   	vc = new VertexInfo(n, ex); 
			    	        	}

			    	        }
			    	        break;
			    	    case 2 :
			    	        // ILI\\ILIParser.g:391:5: k_WITH ws k_PERIPHERY ws name
			    	        {
			    	        	// WITH form: WITH, ws, PERIPHERY, ws and a name, giving
			    	        	// WithPeriphery(n).
			    	        	PushFollow(FOLLOW_k_WITH_in_sichtdefinition5182);
			    	        	k_WITH();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	PushFollow(FOLLOW_ws_in_sichtdefinition5184);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	PushFollow(FOLLOW_k_PERIPHERY_in_sichtdefinition5186);
			    	        	k_PERIPHERY();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	PushFollow(FOLLOW_ws_in_sichtdefinition5188);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	PushFollow(FOLLOW_name_in_sichtdefinition5192);
			    	        	n = name();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	if ( state.backtracking == 0 )
			    	        	{
			    	        	   	vc = new WithPeriphery(n); 
			    	        	}

			    	        }
			    	        break;
			    	    case 3 :
			    	        // ILI\\ILIParser.g:393:5: k_CONTOUR ws name ( ws k_WITH ws k_PERIPHERY )?
			    	        {
			    	        	// CONTOUR form: keyword, ws and a name, optionally followed by ws
			    	        	// WITH ws PERIPHERY.
			    	        	PushFollow(FOLLOW_k_CONTOUR_in_sichtdefinition5201);
			    	        	k_CONTOUR();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	PushFollow(FOLLOW_ws_in_sichtdefinition5203);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	PushFollow(FOLLOW_name_in_sichtdefinition5207);
			    	        	n = name();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	// ILI\\ILIParser.g:394:5: ( ws k_WITH ws k_PERIPHERY )?
			    	        	int alt155 = 2;
			    	        	// The optional suffix begins with ws, but in sicht a
			    	        	// sichtdefinition may be followed by optional ws and then COLON or
			    	        	// ';'. One token can't tell these apart, so a prediction DFA looks
			    	        	// past the ws to find whether WITH follows.
			    	        	alt155 = dfa153.Predict(input);
			    	        	switch (alt155) 
			    	        	{
			    	        	    case 1 :
			    	        	        // ILI\\ILIParser.g:394:6: ws k_WITH ws k_PERIPHERY
			    	        	        {
			    	        	        	PushFollow(FOLLOW_ws_in_sichtdefinition5211);
			    	        	        	ws();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return vc;
			    	        	        	PushFollow(FOLLOW_k_WITH_in_sichtdefinition5213);
			    	        	        	k_WITH();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return vc;
			    	        	        	PushFollow(FOLLOW_ws_in_sichtdefinition5215);
			    	        	        	ws();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return vc;
			    	        	        	PushFollow(FOLLOW_k_PERIPHERY_in_sichtdefinition5217);
			    	        	        	k_PERIPHERY();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return vc;
			    	        	        	if ( state.backtracking == 0 )
			    	        	        	{
			    	        	        	   	// p becomes true only when the full suffix has been
			    	        	        	   	// matched.
			    	        	        	   	p = true; 
			    	        	        	}

			    	        	        }
			    	        	        break;

			    	        	}

			    	        	if ( state.backtracking == 0 )
			    	        	{
			    	        	   	// Without the suffix this builds Contour(n, false); with ws
			    	        	   	// WITH ws PERIPHERY after the name it builds Contour(n, true).
			    	        	   	vc = new Contour(n, p); 
			    	        	}

			    	        }
			    	        break;
			    	    case 4 :
			    	        // ILI\\ILIParser.g:398:5: SMALLER MINUS ( ws )? n= name ( ws )? POINT ( ws )? name
			    	        {
			    	        	// SMALLER and MINUS are matched back to back with no optional ws
			    	        	// between them, so the two tokens must be adjacent in the input;
			    	        	// ws is allowed only after MINUS.
			    	        	this.Match(input,SMALLER,FOLLOW_SMALLER_in_sichtdefinition5238); if (state.failed) return vc;
			    	        	this.Match(input,MINUS,FOLLOW_MINUS_in_sichtdefinition5240); if (state.failed) return vc;
			    	        	// ILI\\ILIParser.g:398:29: ( ws )?
			    	        	int alt158 = 2;
			    	        	int LA158_0 = input.LA(1);
			    	        	
			    	        	if ( (LA158_0 == EXCLAMATION || LA158_0 == SLASH || (LA158_0 >= NEWLINE && LA158_0 <= WHITESPACE)) )
			    	        	{
			    	        	    alt158 = 1;
			    	        	}
			    	        	switch (alt158) 
			    	        	{
			    	        	    case 1 :
			    	        	        // ILI\\ILIParser.g:0:0: ws
			    	        	        {
			    	        	        	PushFollow(FOLLOW_ws_in_sichtdefinition5242);
			    	        	        	ws();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return vc;

			    	        	        }
			    	        	        break;

			    	        	}

			    	        	PushFollow(FOLLOW_name_in_sichtdefinition5247);
			    	        	// The part before POINT goes into n and the part after it into n2,
			    	        	// so the reference reads as name POINT name and becomes
			    	        	// IncludeTable(n, n2).
			    	        	n = name();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	// ILI\\ILIParser.g:398:39: ( ws )?
			    	        	int alt159 = 2;
			    	        	int LA159_0 = input.LA(1);
			    	        	
			    	        	if ( (LA159_0 == EXCLAMATION || LA159_0 == SLASH || (LA159_0 >= NEWLINE && LA159_0 <= WHITESPACE)) )
			    	        	{
			    	        	    alt159 = 1;
			    	        	}
			    	        	switch (alt159) 
			    	        	{
			    	        	    case 1 :
			    	        	        // ILI\\ILIParser.g:0:0: ws
			    	        	        {
			    	        	        	PushFollow(FOLLOW_ws_in_sichtdefinition5249);
			    	        	        	ws();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return vc;

			    	        	        }
			    	        	        break;

			    	        	}

			    	        	this.Match(input,POINT,FOLLOW_POINT_in_sichtdefinition5252); if (state.failed) return vc;
			    	        	// ILI\\ILIParser.g:398:52: ( ws )?
			    	        	int alt160 = 2;
			    	        	int LA160_0 = input.LA(1);
			    	        	
			    	        	if ( (LA160_0 == EXCLAMATION || LA160_0 == SLASH || (LA160_0 >= NEWLINE && LA160_0 <= WHITESPACE)) )
			    	        	{
			    	        	    alt160 = 1;
			    	        	}
			    	        	switch (alt160) 
			    	        	{
			    	        	    case 1 :
			    	        	        // ILI\\ILIParser.g:0:0: ws
			    	        	        {
			    	        	        	PushFollow(FOLLOW_ws_in_sichtdefinition5254);
			    	        	        	ws();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return vc;

			    	        	        }
			    	        	        break;

			    	        	}

			    	        	PushFollow(FOLLOW_name_in_sichtdefinition5259);
			    	        	n2 = name();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return vc;
			    	        	if ( state.backtracking == 0 )
			    	        	{
			    	        	   	vc = new IncludeTable(n, n2); 
			    	        	}

			    	        }
			    	        break;

			    	}

			    	// Item is called once with whichever constraint object the chosen alternative
			    	// built, and only outside backtracking.
			    	if ( state.backtracking == 0 )
			    	{
			    	   	Item(vc); 
			    	}

			    }

			}
		    catch (RecognitionException re)
		    {
		    	// On a syntax error the method reports and recovers and returns null, because vc
		    	// is assigned only at the very end of each alternative.
		    	ReportError(re);
		    	Recover(input,re);
		    }
		    
		    return vc;
		}

		// $ANTLR start "format"
		// ILI\\ILIParser.g:403:1: public format returns [Format f] : ( ws )? k_FORMAT ws ( k_FREE |k_FIX ws k_WITH ws k_LINESIZE ( ws )? '=' ( ws )? posNumber ( ws )? ',' ( ws )? k_TIDSIZE ( ws )? '=' ( ws )? l= posNumber ) ( ws )? ';' ;
		public Format format() /* throws RecognitionException [1] */
		{   
		    // Stays null until one of the two branches builds the Format, and is returned null if
		    // the input fails before that.
		    Format f = null;

		    // n receives the number after LINESIZE and l the number after TIDSIZE; both come from
		    // posNumber as long values and stay 0 on the FREE branch.
		    long n = 0;
		    long l = 0;

		    try 
			{
			    // ILI\\ILIParser.g:404:2: ( ( ws )? k_FORMAT ws ( k_FREE |k_FIX ws k_WITH ws k_LINESIZE ( ws )? '=' ( ws )? posNumber ( ws )? ',' ( ws )? k_TIDSIZE ( ws )? '=' ( ws )? l= posNumber ) ( ws )? ';' )
			    // ILI\\ILIParser.g:405:2: ( ws )? k_FORMAT ws ( k_FREE |k_FIX ws k_WITH ws k_LINESIZE ( ws )? '=' ( ws )? posNumber ( ws )? ',' ( ws )? k_TIDSIZE ( ws )? '=' ( ws )? l= posNumber ) ( ws )? ';'
			    {
			    	// ILI\\ILIParser.g:405:3: ( ws )?
			    	int alt161 = 2;
			    	int LA161_0 = input.LA(1);
			    	
			    	if ( (LA161_0 == EXCLAMATION || LA161_0 == SLASH || (LA161_0 >= NEWLINE && LA161_0 <= WHITESPACE)) )
			    	{
			    	    alt161 = 1;
			    	}
			    	switch (alt161) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: ws
			    	        {
			    	        	PushFollow(FOLLOW_ws_in_format5287);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return f;

			    	        }
			    	        break;

			    	}

			    	// FORMAT must be followed by mandatory ws before FREE or FIX.
			    	PushFollow(FOLLOW_k_FORMAT_in_format5290);
			    	k_FORMAT();
			    	state._fsp--;
			    	if (state.failed) 
			    		return f;
			    	PushFollow(FOLLOW_ws_in_format5292);
			    	ws();
			    	state._fsp--;
			    	if (state.failed) 
			    		return f;
			    	// ILI\\ILIParser.g:406:5: ( k_FREE |k_FIX ws k_WITH ws k_LINESIZE ( ws )? '=' ( ws )? posNumber ( ws )? ',' ( ws )? k_TIDSIZE ( ws )? '=' ( ws )? l= posNumber )
			    	int alt165 = 2;
			    	int LA165_0 = input.LA(1);
			    	
			    	// FREE and FIX both begin with CAP_F, so the second token decides: CAP_R
			    	// selects FREE and CAP_I selects FIX. Keywords appear to be lexed letter by
			    	// letter, which makes two-token lookahead necessary here.
			    	if ( (LA165_0 == CAP_F) )
			    	{
			    	    int LA165_1 = input.LA(2);
			    	    
			    	    if ( (LA165_1 == CAP_R) )
			    	    {
			    	        alt165 = 1;
			    	    }
			    	    else if ( (LA165_1 == CAP_I) )
			    	    {
			    	        alt165 = 2;
			    	    }
			    	    else 
			    	    {
			    	        // CAP_F followed by anything other than CAP_R or CAP_I is no valid
			    	        // format kind; while backtracking this sets state.failed, otherwise it
			    	        // throws.
			    	        if ( state.backtracking > 0 ) {state.failed = true; return f;}
			    	        NoViableAltException nvae_d165s1 =
			    	            new NoViableAltException("", 165, 1, input);
			    	    
			    	        throw nvae_d165s1;
			    	    }
			    	}
			    	else 
			    	{
			    	    // The token after FORMAT and its ws must be CAP_F, because both
			    	    // alternatives start with it.
			    	    if ( state.backtracking > 0 ) {state.failed = true; return f;}
			    	    NoViableAltException nvae_d165s0 =
			    	        new NoViableAltException("", 165, 0, input);
			    	
			    	    throw nvae_d165s0;
			    	}
			    	switch (alt165) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:406:6: k_FREE
			    	        {
			    	        	PushFollow(FOLLOW_k_FREE_in_format5297);
			    	        	k_FREE();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return f;
			    	        	if ( state.backtracking == 0 )
			    	        	{
			    	        	   	// FREE produces a Format built with no arguments; n and l are
			    	        	   	// not read on this path.
			    	        	   	f = new Format(); 
			    	        	}

			    	        }
			    	        break;
			    	    case 2 :
			    	        // ILI\\ILIParser.g:407:13: k_FIX ws k_WITH ws k_LINESIZE ( ws )? '=' ( ws )? posNumber ( ws )? ',' ( ws )? k_TIDSIZE ( ws )? '=' ( ws )? l= posNumber
			    	        {
			    	        	// FIX form: FIX WITH LINESIZE = number, TIDSIZE = number. ws is
			    	        	// required between the three keywords, but optional around '=' and
			    	        	// ','.
			    	        	PushFollow(FOLLOW_k_FIX_in_format5309);
			    	        	k_FIX();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return f;
			    	        	PushFollow(FOLLOW_ws_in_format5311);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return f;
			    	        	PushFollow(FOLLOW_k_WITH_in_format5313);
			    	        	k_WITH();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return f;
			    	        	PushFollow(FOLLOW_ws_in_format5315);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return f;
			    	        	PushFollow(FOLLOW_k_LINESIZE_in_format5317);
			    	        	k_LINESIZE();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return f;
			    	        	// ILI\\ILIParser.g:407:42: ( ws )?
			    	        	int alt162 = 2;
			    	        	int LA162_0 = input.LA(1);
			    	        	
			    	        	if ( (LA162_0 == EXCLAMATION || LA162_0 == SLASH || (LA162_0 >= NEWLINE && LA162_0 <= WHITESPACE)) )
			    	        	{
			    	        	    alt162 = 1;
			    	        	}
			    	        	switch (alt162) 
			    	        	{
			    	        	    case 1 :
			    	        	        // ILI\\ILIParser.g:0:0: ws
			    	        	        {
			    	        	        	PushFollow(FOLLOW_ws_in_format5322);
			    	        	        	ws();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return f;

			    	        	        }
			    	        	        break;

			    	        	}

			    	        	this.Match(input,EQUALS,FOLLOW_EQUALS_in_format5325); if (state.failed) return f;
			    	        	// ILI\\ILIParser.g:407:53: ( ws )?
			    	        	int alt163 = 2;
			    	        	int LA163_0 = input.LA(1);
			    	        	
			    	        	if ( (LA163_0 == EXCLAMATION || LA163_0 == SLASH || (LA163_0 >= NEWLINE && LA163_0 <= WHITESPACE)) )
			    	        	{
			    	        	    alt163 = 1;
			    	        	}
			    	        	switch (alt163) 
			    	        	{
			    	        	    case 1 :
			    	        	        // ILI\\ILIParser.g:0:0: ws
			    	        	        {
			    	        	        	PushFollow(FOLLOW_ws_in_format5327);
			    	        	        	ws();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return f;

			    	        	        }
			    	        	        break;

			    	        	}

			    	        	PushFollow(FOLLOW_posNumber_in_format5332);
			    	        	// The line size is the first posNumber, read after LINESIZE and
			    	        	// '='.
			    	        	n = posNumber();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return f;
			    	        	// ILI\\ILIParser.g:407:65: ( ws )?
			    	        	int alt164 = 2;
			    	        	int LA164_0 = input.LA(1);
			    	        	
			    	        	if ( (LA164_0 == EXCLAMATION || LA164_0 == SLASH || (LA164_0 >= NEWLINE && LA164_0 <= WHITESPACE)) )
			    	        	{
			    	        	    alt164 = 1;
			    	        	}
			    	        	switch (alt164) 
			    	        	{
			    	        	    case 1 :
			    	        	        // ILI\\ILIParser.g:0:0: ws
			    	        	        {
			    	        	        	PushFollow(FOLLOW_ws_in_format5337);
			    	        	        	ws();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return f;

			    	        	        }
			    	        	        break;

			    	        	}

			    	        	this.Match(input,COMMA,FOLLOW_COMMA_in_format5340); if (state.failed) return f;
			    	        	// ILI\\ILIParser.g:407:77: ( ws )?
			    	        	int alt166 = 2;
			    	        	int LA166_0 = input.LA(1);
			    	        	
			    	        	if ( (LA166_0 == EXCLAMATION || LA166_0 == SLASH || (LA166_0 >= NEWLINE && LA166_0 <= WHITESPACE)) )
			    	        	{
			    	        	    alt166 = 1;
			    	        	}
			    	        	switch (alt166) 
			    	        	{
			    	        	    case 1 :
			    	        	        // ILI\\ILIParser.g:0:0: ws
			    	        	        {
			    	        	        	PushFollow(FOLLOW_ws_in_format5342);
			    	        	        	ws();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return f;

			    	        	        }
			    	        	        break;

			    	        	}

			    	        	PushFollow(FOLLOW_k_TIDSIZE_in_format5345);
			    	        	k_TIDSIZE();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return f;
			    	        	// ILI\\ILIParser.g:407:92: ( ws )?
			    	        	int alt167 = 2;
			    	        	int LA167_0 = input.LA(1);
			    	        	
			    	        	if ( (LA167_0 == EXCLAMATION || LA167_0 == SLASH || (LA167_0 >= NEWLINE && LA167_0 <= WHITESPACE)) )
			    	        	{
			    	        	    alt167 = 1;
			    	        	}
			    	        	switch (alt167) 
			    	        	{
			    	        	    case 1 :
			    	        	        // ILI\\ILIParser.g:0:0: ws
			    	        	        {
			    	        	        	PushFollow(FOLLOW_ws_in_format5347);
			    	        	        	ws();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return f;

			    	        	        }
			    	        	        break;

			    	        	}

			    	        	this.Match(input,EQUALS,FOLLOW_EQUALS_in_format5350); if (state.failed) return f;
			    	        	// ILI\\ILIParser.g:407:103: ( ws )?
			    	        	int alt168 = 2;
			    	        	int LA168_0 = input.LA(1);
			    	        	
			    	        	if ( (LA168_0 == EXCLAMATION || LA168_0 == SLASH || (LA168_0 >= NEWLINE && LA168_0 <= WHITESPACE)) )
			    	        	{
			    	        	    alt168 = 1;
			    	        	}
			    	        	switch (alt168) 
			    	        	{
			    	        	    case 1 :
			    	        	        // ILI\\ILIParser.g:0:0: ws
			    	        	        {
			    	        	        	PushFollow(FOLLOW_ws_in_format5352);
			    	        	        	ws();
			    	        	        	state._fsp--;
			    	        	        	if (state.failed) 
			    	        	        		return f;

			    	        	        }
			    	        	        break;

			    	        	}

			    	        	PushFollow(FOLLOW_posNumber_in_format5357);
			    	        	// The TID size is the second posNumber, read after TIDSIZE and
			    	        	// '='.
			    	        	l = posNumber();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return f;
			    	        	if ( state.backtracking == 0 )
			    	        	{
			    	        	   	// For FIX WITH LINESIZE = 80, TIDSIZE = 10 this builds
			    	        	   	// Format(80, 10), with the line size first and the TID size
			    	        	   	// second.
			    	        	   	f = new Format(n, l); 
			    	        	}

			    	        }
			    	        break;

			    	}

			    	if ( state.backtracking == 0 )
			    	{
			    	   	// Item runs for both branches before the closing ';' is checked, so it has
			    	   	// already received the Format even if the semicolon turns out to be
			    	   	// missing.
			    	   	Item(f); 
			    	}
			    	// ILI\\ILIParser.g:410:3: ( ws )?
			    	int alt169 = 2;
			    	int LA169_0 = input.LA(1);
			    	
			    	if ( (LA169_0 == EXCLAMATION || LA169_0 == SLASH || (LA169_0 >= NEWLINE && LA169_0 <= WHITESPACE)) )
			    	{
			    	    alt169 = 1;
			    	}
			    	switch (alt169) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: ws
			    	        {
			    	        	PushFollow(FOLLOW_ws_in_format5373);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return f;

			    	        }
			    	        break;

			    	}

			    	// The terminating SEMICOLON; a missing one is reported in the catch below, and
			    	// f is still returned.
			    	this.Match(input,SEMICOLON,FOLLOW_SEMICOLON_in_format5376); if (state.failed) return f;

			    }

			}
		    catch (RecognitionException re)
		    {
		    	// After reporting and recovery the method returns f, which is non-null whenever
		    	// the error occurred after the FREE or FIX clause was complete.
		    	ReportError(re);
		    	Recover(input,re);
		    }
		    
		    return f;
		}

		// $ANTLR start "kodierung"
		// ILI\\ILIParser.g:415:1: public kodierung returns [Encoding cod] : ( ws )? k_CODE ( font )? spezzeichen transferId ( ws )? k_END ( ws )? POINT ;
		public Encoding kodierung() /* throws RecognitionException [1] */
		{   
		    // Stays null until both spezzeichen and transferId have been parsed; only then is the
		    // Encoding built.
		    Encoding cod = null;

		    // fo stays null when the optional font clause is absent, and null is then passed as
		    // the font to Encoding.
		    string fo = null;
		    // speZ and tr hold the return objects of spezzeichen and transferId; the constructor
		    // call below substitutes defaults for each one that is null.
		    ILIParser.spezzeichen_return speZ = default(ILIParser.spezzeichen_return);
		    ILIParser.transferId_return tr = default(ILIParser.transferId_return);

		    
		        try 
			{
			    // ILI\\ILIParser.g:416:2: ( ( ws )? k_CODE ( font )? spezzeichen transferId ( ws )? k_END ( ws )? POINT )
			    // ILI\\ILIParser.g:417:2: ( ws )? k_CODE ( font )? spezzeichen transferId ( ws )? k_END ( ws )? POINT
			    {
			    	// ILI\\ILIParser.g:417:3: ( ws )?
			    	int alt170 = 2;
			    	int LA170_0 = input.LA(1);
			    	
			    	if ( (LA170_0 == EXCLAMATION || LA170_0 == SLASH || (LA170_0 >= NEWLINE && LA170_0 <= WHITESPACE)) )
			    	{
			    	    alt170 = 1;
			    	}
			    	switch (alt170) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: ws
			    	        {
			    	        	PushFollow(FOLLOW_ws_in_kodierung5392);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return cod;

			    	        }
			    	        break;

			    	}

			    	// No ws is required after CODE here; font and the following rules take care of
			    	// their own leading whitespace.
			    	PushFollow(FOLLOW_k_CODE_in_kodierung5395);
			    	k_CODE();
			    	state._fsp--;
			    	if (state.failed) 
			    		return cod;
			    	// ILI\\ILIParser.g:417:12: ( font )?
			    	int alt171 = 2;
			    	// A prediction DFA decides whether a font clause is present; alternative 1
			    	// parses it, and any other result skips straight to spezzeichen.
			    	alt171 = dfa168.Predict(input);
			    	switch (alt171) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: font
			    	        {
			    	        	PushFollow(FOLLOW_font_in_kodierung5400);
			    	        	fo = font();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return cod;

			    	        }
			    	        break;

			    	}

			    	PushFollow(FOLLOW_spezzeichen_in_kodierung5406);
			    	// spezzeichen supplies three characters, blank, undef and cont, that are
			    	// passed one by one into the Encoding.
			    	speZ = spezzeichen();
			    	state._fsp--;
			    	if (state.failed) 
			    		return cod;
			    	PushFollow(FOLLOW_transferId_in_kodierung5411);
			    	tr = transferId();
			    	state._fsp--;
			    	if (state.failed) 
			    		return cod;
			    	if ( state.backtracking == 0 )
			    	{
			    	   	// Builds the Encoding from the font, the three special characters, the id
			    	   	// format cast to Encoding.IdFormat and tr.e. If speZ is null each
			    	   	// character becomes '\0'; if tr is null the format is its default and the
			    	   	// string null. Item runs right away, before END is checked.
			    	   	cod = new Encoding(fo, (speZ!=null?speZ.blank:default(char)), (speZ!=null?speZ.undef:default(char)), (speZ!=null?speZ.cont:default(char)), (tr!=null?(((Encoding.IdFormat)tr.format)):default(Encoding.IdFormat)), (tr!=null?tr.e:default(string))); Item(cod); 
			    	}
			    	// ILI\\ILIParser.g:420:2: ( ws )?
			    	int alt172 = 2;
			    	int LA172_0 = input.LA(1);
			    	
			    	if ( (LA172_0 == EXCLAMATION || LA172_0 == SLASH || (LA172_0 >= NEWLINE && LA172_0 <= WHITESPACE)) )
			    	{
			    	    alt172 = 1;
			    	}
			    	switch (alt172) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: ws
			    	        {
			    	        	PushFollow(FOLLOW_ws_in_kodierung5421);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return cod;

			    	        }
			    	        break;

			    	}

			    	// END and POINT close the encoding section, with optional ws before each of
			    	// them.
			    	PushFollow(FOLLOW_k_END_in_kodierung5424);
			    	k_END();
			    	state._fsp--;
			    	if (state.failed) 
			    		return cod;
			    	// ILI\\ILIParser.g:420:12: ( ws )?
			    	int alt173 = 2;
			    	int LA173_0 = input.LA(1);
			    	
			    	if ( (LA173_0 == EXCLAMATION || LA173_0 == SLASH || (LA173_0 >= NEWLINE && LA173_0 <= WHITESPACE)) )
			    	{
			    	    alt173 = 1;
			    	}
			    	switch (alt173) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: ws
			    	        {
			    	        	PushFollow(FOLLOW_ws_in_kodierung5426);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return cod;

			    	        }
			    	        break;

			    	}

			    	this.Match(input,POINT,FOLLOW_POINT_in_kodierung5429); if (state.failed) return cod;

			    }

			}
		    catch (RecognitionException re)
		    {
		    	// After reporting and recovery cod is returned: null if the error came before
		    	// transferId finished, otherwise the already built Encoding.
		    	ReportError(re);
		    	Recover(input,re);
		    }
		    
		    return cod;
		}

		// $ANTLR start "font"
		// ILI\\ILIParser.g:423:1: public font returns [string str] : ( ws )? k_FONT ( ws )? '=' ( wsNoExplanation )? e= explanation ( ws )? ';' ;
		public string font() /* throws RecognitionException [1] */
		{   
		    // Set only after the closing ';' is matched, so a font clause that fails anywhere
		    // before then returns null even if its explanation was already read.
		    string str = null;

		    string e = null;
		    
		        try 
			{
			    // ILI\\ILIParser.g:424:2: ( ( ws )? k_FONT ( ws )? '=' ( wsNoExplanation )? e= explanation ( ws )? ';' )
			    // ILI\\ILIParser.g:425:2: ( ws )? k_FONT ( ws )? '=' ( wsNoExplanation )? e= explanation ( ws )? ';'
			    {
			    	// ILI\\ILIParser.g:425:3: ( ws )?
			    	int alt174 = 2;
			    	int LA174_0 = input.LA(1);
			    	
			    	if ( (LA174_0 == EXCLAMATION || LA174_0 == SLASH || (LA174_0 >= NEWLINE && LA174_0 <= WHITESPACE)) )
			    	{
			    	    alt174 = 1;
			    	}
			    	switch (alt174) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: ws
			    	        {
			    	        	PushFollow(FOLLOW_ws_in_font5443);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return str;

			    	        }
			    	        break;

			    	}

			    	// FONT, optional ws and '=' must come first; the font text itself is an
			    	// explanation.
			    	PushFollow(FOLLOW_k_FONT_in_font5446);
			    	k_FONT();
			    	state._fsp--;
			    	if (state.failed) 
			    		return str;
			    	// ILI\\ILIParser.g:425:12: ( ws )?
			    	int alt175 = 2;
			    	int LA175_0 = input.LA(1);
			    	
			    	if ( (LA175_0 == EXCLAMATION || LA175_0 == SLASH || (LA175_0 >= NEWLINE && LA175_0 <= WHITESPACE)) )
			    	{
			    	    alt175 = 1;
			    	}
			    	switch (alt175) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: ws
			    	        {
			    	        	PushFollow(FOLLOW_ws_in_font5448);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return str;

			    	        }
			    	        break;

			    	}

			    	this.Match(input,EQUALS,FOLLOW_EQUALS_in_font5451); if (state.failed) return str;
			    	// ILI\\ILIParser.g:425:21: ( wsNoExplanation )?
			    	int alt176 = 2;
			    	int LA176_0 = input.LA(1);
			    	
			    	// This test leaves out SLASH, unlike the ws test, so a SLASH after '=' is not
			    	// taken as whitespace and is left for explanation to consume.
			    	if ( (LA176_0 == EXCLAMATION || (LA176_0 >= NEWLINE && LA176_0 <= WHITESPACE)) )
			    	{
			    	    alt176 = 1;
			    	}
			    	switch (alt176) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: wsNoExplanation
			    	        {
			    	        	PushFollow(FOLLOW_wsNoExplanation_in_font5453);
			    	        	wsNoExplanation();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return str;

			    	        }
			    	        break;

			    	}

			    	PushFollow(FOLLOW_explanation_in_font5457);
			    	// e is the explanation text, which becomes the font value returned to
			    	// kodierung.
			    	e = explanation();
			    	state._fsp--;
			    	if (state.failed) 
			    		return str;
			    	// ILI\\ILIParser.g:425:36: ( ws )?
			    	int alt177 = 2;
			    	int LA177_0 = input.LA(1);
			    	
			    	if ( (LA177_0 == EXCLAMATION || LA177_0 == SLASH || (LA177_0 >= NEWLINE && LA177_0 <= WHITESPACE)) )
			    	{
			    	    alt177 = 1;
			    	}
			    	switch (alt177) 
			    	{
			    	    case 1 :
			    	        // ILI\\ILIParser.g:0:0: ws
			    	        {
			    	        	PushFollow(FOLLOW_ws_in_font5459);
			    	        	ws();
			    	        	state._fsp--;
			    	        	if (state.failed) 
			    	        		return str;

			    	        }
			    	        break;

			    	}

			    	this.Match(input,SEMICOLON,FOLLOW_SEMICOLON_in_font5462); if (state.failed) return str;
			    	if ( state.backtracking == 0 )
			    	{
			    	   	// The explanation text is returned unchanged as the font.
			    	   	str = e; 
			    	}

			    }

			}
		    catch (RecognitionException re)
		    {
		    	// After reporting and recovery str is still null, since it is assigned only after
		    	// the final ';'; kodierung then passes null as the font.
		    	ReportError(re);
		    	Recover(input,re);
		    }
		    
		    return str;
		}
}
}
