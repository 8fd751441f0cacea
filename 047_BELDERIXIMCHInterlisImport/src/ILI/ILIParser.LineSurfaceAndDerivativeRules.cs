/*
 * Parses the part of an INTERLIS model that declares surface and area attribute types, their
 * allowed segment shapes, vertex domain, base, overlap tolerance and line attributes, plus
 * DERIVATIVES blocks. Each public method handles one grammar rule: it reads tokens from the ANTLR
 * `input` stream, calls the methods for its sub-rules in a fixed order, and returns the object
 * built from their results. `flaechentyp` is the hub: it calls `form`, `stuetzpunkte`,
 * `schnittdef`, `stuetzpunkte_base` and `lineattrdef` in the order the source text must follow.
 * All methods share the parser `state`: its follow-set stack must stay balanced, `failed` reports
 * a speculative mismatch, and `backtracking` above zero means no model objects are built and
 * nothing is passed to `Item`. `auswertungen` builds a `Derivatives` container and fills it with
 * domains and one or more topics.
 */
namespace BELDERIX.IM.CH.InterlisImport.ILI
{
    using Antlr.Runtime;
    using IList 		= System.Collections.IList;
    using ArrayList 	= System.Collections.ArrayList;

    using IDictionary	= System.Collections.IDictionary;
    using Hashtable 	= System.Collections.Hashtable;
    
    using System.Collections.Generic;
using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;

    
    public partial class ILIParser : Parser {
     /// <summary>
     /// Parses an optional whitespace run, then k_WITH, OPEN_BRACK, one or more formtyp items
     /// separated by COMMA, and CLOSE_BRACK. It returns the shapes in source order. For example,
     /// k_WITH OPEN_BRACK formtyp COMMA formtyp CLOSE_BRACK yields a list of two Shape objects,
     /// such as a straight segment followed by an arc.
     /// </summary>
     public List<BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape> form()
    {   
        List<BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape> shapes = null;
        
        BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape e2 = null;
        
        

        // The list is created before any token is read, so every early return and the error path
        // hand back a list, possibly empty or partly filled, and never null.
        shapes = new List<BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape>();

        try 
    	{
            {
            	int alt102 = 2;
            	int LA102_0 = input.LA(1);
            	
            	// An optional whitespace part is taken only when the next token lies in the
            	// NEWLINE..WHITESPACE type range or is EXCLAMATION or SLASH. Any other token skips
            	// ws(), and this same one-token test recurs before each optional ws in this file.
            	if ( ((LA102_0 >= NEWLINE && LA102_0 <= WHITESPACE) || LA102_0 == EXCLAMATION || LA102_0 == SLASH) )
            	{
            	    alt102 = 1;
            	}
            	switch (alt102) 
            	{
            	    case 1 :
            	        {
            	        	// PushFollow records where parsing resumes if an error occurs inside
            	        	// ws(), and the decrement after the call pops that entry again.
            	        	// Dropping either step would leave the follow stack unbalanced for
            	        	// every later rule.
            	        	PushFollow(FOLLOW_ws_in_form4420);
            	        	ws();
            	        	state._fsp--;
            	        	// state.failed is set only while backtracking. Returning at once lets
            	        	// the caller abandon this speculative alternative without raising an
            	        	// exception.
            	        	if (state.failed) return shapes;
            	        
            	        }
            	        break;
            	
            	}

            	PushFollow(FOLLOW_k_WITH_in_form4423);
            	k_WITH();
            	state._fsp--;
            	if (state.failed) return shapes;
            	int alt103 = 2;
            	int LA103_0 = input.LA(1);
            	
            	if ( ((LA103_0 >= NEWLINE && LA103_0 <= WHITESPACE) || LA103_0 == EXCLAMATION || LA103_0 == SLASH) )
            	{
            	    alt103 = 1;
            	}
            	switch (alt103) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_form4425);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return shapes;
            	        
            	        }
            	        break;
            	
            	}

            	// Match consumes the OPEN_BRACK token or reports a mismatch. Like every other step
            	// here, it returns early if the mismatch happened while backtracking.
            	Match(input,OPEN_BRACK,FOLLOW_OPEN_BRACK_in_form4428); if (state.failed) return shapes;
            	PushFollow(FOLLOW_formtyp_in_form4433);
            	e2 = formtyp();
            	state._fsp--;
            	if (state.failed) return shapes;
            	// Shapes are added only when no backtracking is active, so a speculative pass over
            	// the same text leaves the list untouched and avoids duplicates.
            	if ( (state.backtracking==0) )
            	{
            	  			shapes.Add(e2);
            	  		}
            	// The loop runs once per additional ", formtyp" pair and stops as soon as the
            	// predictor rejects another pair.
            	while (true) 
            	{
            	    // The separator can be preceded by whitespace, and so can the closing
            	    // CLOSE_BRACK. Both paths start with the same kind of token, so one token of
            	    // lookahead cannot tell them apart, and the decision goes through the dfa108
            	    // predictor instead.
            	    int alt108 = dfa108.Predict(input);
            	    if (alt108 != 1)
            	    {
            	        break;
            	    }

            	    int alt104 = 2;
            	    int LA104_0 = input.LA(1);
            	    
            	    if ( ((LA104_0 >= NEWLINE && LA104_0 <= WHITESPACE) || LA104_0 == EXCLAMATION || LA104_0 == SLASH) )
            	    {
            	        alt104 = 1;
            	    }
            	    switch (alt104) 
            	    {
            	        case 1 :
            	            {
            	            	PushFollow(FOLLOW_ws_in_form4445);
            	            	ws();
            	            	state._fsp--;
            	            	if (state.failed) return shapes;
            	            
            	            }
            	            break;
            	    
            	    }

            	    // Each further shape has to be introduced by a COMMA, so two formtyp entries
            	    // cannot follow one another directly.
            	    Match(input,COMMA,FOLLOW_COMMA_in_form4448); if (state.failed) return shapes;
            	    PushFollow(FOLLOW_formtyp_in_form4452);
            	    e2 = formtyp();
            	    state._fsp--;
            	    if (state.failed) return shapes;
            	    if ( (state.backtracking==0) )
            	    {
            	      				shapes.Add(e2);
            	      			}
            	}
            	
            	// The optional whitespace before the closing bracket is consumed here, once the
            	// loop has ended.
            	int alt107 = 2;
            	int LA107_0 = input.LA(1);
            	
            	if ( ((LA107_0 >= NEWLINE && LA107_0 <= WHITESPACE) || LA107_0 == EXCLAMATION || LA107_0 == SLASH) )
            	{
            	    alt107 = 1;
            	}
            	switch (alt107) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_form4465);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return shapes;
            	        
            	        }
            	        break;
            	
            	}

            	// The list is closed by CLOSE_BRACK. If it is missing, the non-backtracking path
            	// raises a RecognitionException, which is handled below.
            	Match(input,CLOSE_BRACK,FOLLOW_CLOSE_BRACK_in_form4468); if (state.failed) return shapes;
            
            }

        }

        catch (RecognitionException re) 
    	{
            {
            	// On a recognition error the parser reports it, then skips tokens until one in the
            	// recorded follow set appears, and returns whatever shapes were collected up to
            	// that point.
            	ReportError(re);
            	Recover(input,re);
            
            }
        }

        return shapes;
    }
    
     /// <summary>
     /// Parses one allowed segment kind: k_STRAIGHTS yields a Straight shape, k_ARCS an Arc shape,
     /// and an explanation yields a Custom shape that carries the explanation text. Each
     /// alternative may be preceded by whitespace. The finished shape is passed to Item before it
     /// is returned.
     /// </summary>
     public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape formtyp()
    {   
        BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape e = null;
        
        string name5 = default(string);
        
        

        try 
    	{
            int alt110 = 3;
            // The predictor returns 1, 2 or 3 and picks the alternative. Whitespace can precede
            // all three, so the choice cannot be made from the first token alone.
            alt110 = dfa113.Predict(input);
            
            switch (alt110) 
            {
                case 1 :
                    {
                    	int alt108 = 2;
                    	int LA108_0 = input.LA(1);
                    	
                    	if ( ((LA108_0 >= NEWLINE && LA108_0 <= WHITESPACE) || LA108_0 == EXCLAMATION || LA108_0 == SLASH) )
                    	{
                    	    alt108 = 1;
                    	}
                    	switch (alt108) 
                    	{
                    	    case 1 :
                    	        {
                    	        	PushFollow(FOLLOW_ws_in_formtyp4484);
                    	        	ws();
                    	        	state._fsp--;
                    	        	if (state.failed) return e;
                    	        
                    	        }
                    	        break;
                    	
                    	}

                    	// The keyword is parsed by its own rule, which keeps follow-set handling
                    	// the same as for any other sub-rule.
                    	PushFollow(FOLLOW_k_STRAIGHTS_in_formtyp4487);
                    	k_STRAIGHTS();
                    	state._fsp--;
                    	if (state.failed) return e;
                    	if ( (state.backtracking==0) )
                    	{
                    	   // Shape objects are created only outside backtracking, so e stays null
                    	   // during a speculative parse.
                    	   e = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape.SegmentType.Straight); 
                    	}
                    
                    }
                    break;
                case 2 :
                    {
                    	int alt109 = 2;
                    	int LA109_0 = input.LA(1);
                    	
                    	if ( ((LA109_0 >= NEWLINE && LA109_0 <= WHITESPACE) || LA109_0 == EXCLAMATION || LA109_0 == SLASH) )
                    	{
                    	    alt109 = 1;
                    	}
                    	switch (alt109) 
                    	{
                    	    case 1 :
                    	        {
                    	        	PushFollow(FOLLOW_ws_in_formtyp4498);
                    	        	ws();
                    	        	state._fsp--;
                    	        	if (state.failed) return e;
                    	        
                    	        }
                    	        break;
                    	
                    	}

                    	PushFollow(FOLLOW_k_ARCS_in_formtyp4501);
                    	k_ARCS();
                    	state._fsp--;
                    	if (state.failed) return e;
                    	if ( (state.backtracking==0) )
                    	{
                    	   e = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape.SegmentType.Arc); 
                    	}
                    
                    }
                    break;
                case 3 :
                    {
                    	int alt111 = 2;
                    	int LA111_0 = input.LA(1);
                    	
                    	// In this alternative SLASH is left out of the whitespace test. A leading
                    	// SLASH therefore stays in the stream and becomes the first token that
                    	// explanation() sees.
                    	if ( ((LA111_0 >= NEWLINE && LA111_0 <= WHITESPACE) || LA111_0 == EXCLAMATION) )
                    	{
                    	    alt111 = 1;
                    	}
                    	switch (alt111) 
                    	{
                    	    case 1 :
                    	        {
                    	        	PushFollow(FOLLOW_wsNoExplanation_in_formtyp4513);
                    	        	wsNoExplanation();
                    	        	state._fsp--;
                    	        	if (state.failed) return e;
                    	        
                    	        }
                    	        break;
                    	
                    	}

                    	PushFollow(FOLLOW_explanation_in_formtyp4516);
                    	name5 = explanation();
                    	state._fsp--;
                    	if (state.failed) return e;
                    	if ( (state.backtracking==0) )
                    	{
                    	   // The text returned by explanation() is stored with the Custom segment
                    	   // type.
                    	   e = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape.SegmentType.Custom, name5); 
                    	}
                    
                    }
                    break;
            
            }
            // Item receives the shape built by whichever alternative matched. This happens only
            // outside backtracking, which is also the only time e is non-null.
            if ( (state.backtracking==0) )
            {
               Item(e); 
            }
        }

        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        // If a RecognitionException was caught before an alternative finished, e is still null at
        // this point.
        return e;
    }
    
     /// <summary>
     /// Parses the vertex domain of a line or surface type: optional whitespace, k_VERTEX, and then
     /// a 2D coordinate, a 3D coordinate, or whitespace followed by a domain name. The result is
     /// the coordinate type or a DomainReference to the named domain, and it is passed to Item.
     /// </summary>
     public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType stuetzpunkte()
    {   
        BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType e = null;
        
        BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType v1 = null;
        
        BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType v3 = null;
        
        string n = default(string);
        
        

        try 
    	{
            {
            	int alt112 = 2;
            	int LA112_0 = input.LA(1);
            	
            	if ( ((LA112_0 >= NEWLINE && LA112_0 <= WHITESPACE) || LA112_0 == EXCLAMATION || LA112_0 == SLASH) )
            	{
            	    alt112 = 1;
            	}
            	switch (alt112) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_stuetzpunkte4546);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        
            	        }
            	        break;
            	
            	}

            	PushFollow(FOLLOW_k_VERTEX_in_stuetzpunkte4549);
            	k_VERTEX();
            	state._fsp--;
            	if (state.failed) return e;
            	int alt114 = 3;
            	// dfa115 chooses among koord2, koord3 and a named domain. The first two begin with
            	// similar tokens, so one token of lookahead is not enough here.
            	alt114 = dfa115.Predict(input);
            	
            	switch (alt114) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_koord2_in_stuetzpunkte4554);
            	        	// Whatever type koord2 builds is returned unchanged as the vertex
            	        	// domain.
            	        	v1 = koord2();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        	if ( (state.backtracking==0) )
            	        	{
            	          				e = v1;
            	          			}
            	        
            	        }
            	        break;
            	    case 2 :
            	        {
            	        	PushFollow(FOLLOW_koord3_in_stuetzpunkte4566);
            	        	v3 = koord3();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        	if ( (state.backtracking==0) )
            	        	{
            	          				e = v3;
            	          			}
            	        
            	        }
            	        break;
            	    case 3 :
            	        {
            	        	// In the named-domain alternative the whitespace is required, not
            	        	// optional. A name has to be separated from the keyword.
            	        	PushFollow(FOLLOW_ws_in_stuetzpunkte4578);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        	PushFollow(FOLLOW_name_in_stuetzpunkte4580);
            	        	n = name();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        	if ( (state.backtracking==0) )
            	        	{
            	          				// Only the name is stored. The name is not resolved to a
            	          				// domain in this method.
            	          				e = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.DomainReference(n);
            	          			}
            	        
            	        }
            	        break;
            	
            	}
            
            }

            // Item is called with the result of whichever alternative ran. This is skipped while
            // backtracking, when e remains null.
            if ( (state.backtracking==0) )
            {
               Item(e); 
            }
        }

        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        return e;
    }
    
     /// <summary>
     /// Parses optional whitespace, k_BASE, optional whitespace and an explanation, and returns the
     /// explanation text. The result is null if parsing fails before that text is reached or while
     /// backtracking.
     /// </summary>
     public string stuetzpunkte_base()
    {   
        string name6 = default(string);
        
        string e = default(string);
        
        

        try 
    	{
            {
            	int alt115 = 2;
            	int LA115_0 = input.LA(1);
            	
            	if ( ((LA115_0 >= NEWLINE && LA115_0 <= WHITESPACE) || LA115_0 == EXCLAMATION || LA115_0 == SLASH) )
            	{
            	    alt115 = 1;
            	}
            	switch (alt115) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_stuetzpunkte_base4613);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        
            	        }
            	        break;
            	
            	}

            	PushFollow(FOLLOW_k_BASE_in_stuetzpunkte_base4616);
            	k_BASE();
            	state._fsp--;
            	if (state.failed) return e;
            	int alt116 = 2;
            	int LA116_0 = input.LA(1);
            	
            	// SLASH is excluded from the whitespace test so that it remains available as the
            	// start of the explanation that follows.
            	if ( ((LA116_0 >= NEWLINE && LA116_0 <= WHITESPACE) || LA116_0 == EXCLAMATION) )
            	{
            	    alt116 = 1;
            	}
            	switch (alt116) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_wsNoExplanation_in_stuetzpunkte_base4618);
            	        	wsNoExplanation();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        
            	        }
            	        break;
            	
            	}

            	PushFollow(FOLLOW_explanation_in_stuetzpunkte_base4621);
            	name6 = explanation();
            	state._fsp--;
            	if (state.failed) return e;
            	if ( (state.backtracking==0) )
            	{
            	   // The base is kept as a plain string. The caller passes it on to the Surface or
            	   // AreaPartition constructor.
            	   e = name6; 
            	}
            
            }

        }

        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        return e;
    }
    
     /// <summary>
     /// Parses the overlap clause: k_WITHOUT, required whitespace, k_OVERLAPS, optional whitespace,
     /// LARGER, optional whitespace and a decimal number, and returns that number. The nullable
     /// result stays null if parsing fails or while backtracking.
     /// </summary>
     public double? schnittdef()
    {   
        double? e = default(double?);
        
        double n = default(double);
        

        try 
    	{
            {
            	// No leading whitespace is accepted here. Each caller consumes the whitespace
            	// before calling, so k_WITHOUT must be the next token.
            	PushFollow(FOLLOW_k_WITHOUT_in_schnittdef4640);
            	k_WITHOUT();
            	state._fsp--;
            	if (state.failed) return e;
            	PushFollow(FOLLOW_ws_in_schnittdef4642);
            	ws();
            	state._fsp--;
            	if (state.failed) return e;
            	PushFollow(FOLLOW_k_OVERLAPS_in_schnittdef4644);
            	k_OVERLAPS();
            	state._fsp--;
            	if (state.failed) return e;
            	int alt117 = 2;
            	int LA117_0 = input.LA(1);
            	
            	if ( ((LA117_0 >= NEWLINE && LA117_0 <= WHITESPACE) || LA117_0 == EXCLAMATION || LA117_0 == SLASH) )
            	{
            	    alt117 = 1;
            	}
            	switch (alt117) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_schnittdef4646);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        
            	        }
            	        break;
            	
            	}

            	// The LARGER token sits between k_OVERLAPS and the number, and whitespace is
            	// allowed on both sides of it.
            	Match(input,LARGER,FOLLOW_LARGER_in_schnittdef4649); if (state.failed) return e;
            	int alt118 = 2;
            	int LA118_0 = input.LA(1);
            	
            	if ( ((LA118_0 >= NEWLINE && LA118_0 <= WHITESPACE) || LA118_0 == EXCLAMATION || LA118_0 == SLASH) )
            	{
            	    alt118 = 1;
            	}
            	switch (alt118) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_schnittdef4651);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        
            	        }
            	        break;
            	
            	}

            	PushFollow(FOLLOW_decNumber_in_schnittdef4654);
            	n = decNumber();
            	state._fsp--;
            	if (state.failed) return e;
            	if ( (state.backtracking==0) )
            	{
            	   // The double widens implicitly to double?. For example, a decNumber result of
            	   // 0.05 makes the method return 0.05 rather than null.
            	   e = n; 
            	}
            
            }

        }

        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        return e;
    }
    
     /// <summary>
     /// Parses a surface or area attribute type. A CAP_S token selects k_SURFACE and builds a
     /// Surface, while a CAP_A token selects k_AREA and builds an AreaPartition. Each branch reads
     /// the shape list and the vertex domain, then the optional or required base and overlap parts,
     /// creates the type, and then accepts an optional line-attribute definition. The result is
     /// returned as an AttributeType.
     /// </summary>
     public BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType flaechentyp()
    {   
        BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType e = null;
        
        // Holds the new Surface or AreaPartition so that lineattrdef can add line attributes to
        // the same object before it is returned.
        BELDERIX.IM.CH.InterlisImport.ILI.IAttributeContainer c = null;
        
        List<BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape> form7 = default(List<BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Shape>);
        
        BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType stuetzpunkte8 = default(BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType);
        
        // Starts as null and stays null in every branch that has no schnittdef part, so the
        // constructors receive null in that case.
        double? schnittdef9 = default(double?);
        
        // Stays null unless a stuetzpunkte_base part is parsed, which happens only in SURFACE
        // alternative 3 and AREA alternative 2.
        string stuetzpunkte_base10 = default(string);
        

        try 
    	{
            {
            	int alt119 = 2;
            	int LA119_0 = input.LA(1);
            	
            	if ( ((LA119_0 >= NEWLINE && LA119_0 <= WHITESPACE) || LA119_0 == EXCLAMATION || LA119_0 == SLASH) )
            	{
            	    alt119 = 1;
            	}
            	switch (alt119) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_flaechentyp4687);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        
            	        }
            	        break;
            	
            	}

            	int alt130 = 2;
            	int LA130_0 = input.LA(1);
            	
            	// Only the first token decides between the two branches. Any token other than
            	// CAP_S or CAP_A means neither branch can apply.
            	if ( (LA130_0 == CAP_S) )
            	{
            	    alt130 = 1;
            	}
            	else if ( (LA130_0 == CAP_A) )
            	{
            	    alt130 = 2;
            	}
            	else 
            	{
            	    // While backtracking, the mismatch is reported through state.failed instead of
            	    // an exception. Outside backtracking a NoViableAltException is thrown, and the
            	    // catch block below handles it.
            	    if ( state.backtracking > 0 ) {state.failed = true; return e;}
            	    NoViableAltException nvae_d130s0 =
            	        new NoViableAltException("", 133, 0, input);
            	
            	    throw nvae_d130s0;
            	}
            	switch (alt130) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_k_SURFACE_in_flaechentyp4693);
            	        	k_SURFACE();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        	PushFollow(FOLLOW_form_in_flaechentyp4697);
            	        	form7 = form();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        	PushFollow(FOLLOW_stuetzpunkte_in_flaechentyp4701);
            	        	stuetzpunkte8 = stuetzpunkte();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        	int alt120 = 3;
            	        	// After the vertex domain, SURFACE allows three continuations: nothing
            	        	// more, whitespace plus the overlap clause, or a base followed by an
            	        	// optional overlap clause.
            	        	alt120 = dfa128.Predict(input);
            	        	switch (alt120) 
            	        	{
            	        	    case 1 :
            	        	        {
            	        	        	if ( (state.backtracking==0) )
            	        	        	{
            	        	        	   // In this alternative no base and no overlap value were
            	        	        	   // parsed, so both of these arguments are still null
            	        	        	   // when the Surface is created.
            	        	        	   c = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Surface(form7, stuetzpunkte8, stuetzpunkte_base10, schnittdef9); Item((ILIBase)c); 
            	        	        	}
            	        	        	int alt121 = 2;
            	        	        	// The optional line-attribute part in this alternative
            	        	        	// needs whitespace before it. That whitespace is consumed
            	        	        	// by a required ws() call and not by the usual one-token
            	        	        	// test.
            	        	        	alt121 = dfa121.Predict(input);
            	        	        	switch (alt121) 
            	        	        	{
            	        	        	    case 1 :
            	        	        	        {
            	        	        	        	PushFollow(FOLLOW_ws_in_flaechentyp4723);
            	        	        	        	ws();
            	        	        	        	state._fsp--;
            	        	        	        	if (state.failed) return e;
            	        	        	        	PushFollow(FOLLOW_lineattrdef_in_flaechentyp4725);
            	        	        	        	lineattrdef(c);
            	        	        	        	state._fsp--;
            	        	        	        	if (state.failed) return e;
            	        	        	        
            	        	        	        }
            	        	        	        break;
            	        	        	
            	        	        	}
            	        	        
            	        	        }
            	        	        break;
            	        	    case 2 :
            	        	        {
            	        	        	// The overlap clause comes directly after the vertex
            	        	        	// domain here. The Surface is created with a null base and
            	        	        	// the parsed tolerance.
            	        	        	PushFollow(FOLLOW_ws_in_flaechentyp4735);
            	        	        	ws();
            	        	        	state._fsp--;
            	        	        	if (state.failed) return e;
            	        	        	PushFollow(FOLLOW_schnittdef_in_flaechentyp4739);
            	        	        	schnittdef9 = schnittdef();
            	        	        	state._fsp--;
            	        	        	if (state.failed) return e;
            	        	        	if ( (state.backtracking==0) )
            	        	        	{
            	        	        	   // The Surface is created before any line attributes are
            	        	        	   // read, because lineattrdef writes into c.
            	        	        	   c = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Surface(form7, stuetzpunkte8, stuetzpunkte_base10, schnittdef9); Item((ILIBase)c); 
            	        	        	}
            	        	        	int alt123 = 2;
            	        	        	alt123 = dfa123.Predict(input);
            	        	        	switch (alt123) 
            	        	        	{
            	        	        	    case 1 :
            	        	        	        {
            	        	        	        	int alt124 = 2;
            	        	        	        	int LA124_0 = input.LA(1);
            	        	        	        	
            	        	        	        	if ( ((LA124_0 >= NEWLINE && LA124_0 <= WHITESPACE) || LA124_0 == EXCLAMATION || LA124_0 == SLASH) )
            	        	        	        	{
            	        	        	        	    alt124 = 1;
            	        	        	        	}
            	        	        	        	switch (alt124) 
            	        	        	        	{
            	        	        	        	    case 1 :
            	        	        	        	        {
            	        	        	        	        	PushFollow(FOLLOW_ws_in_flaechentyp4753);
            	        	        	        	        	ws();
            	        	        	        	        	state._fsp--;
            	        	        	        	        	if (state.failed) return e;
            	        	        	        	        
            	        	        	        	        }
            	        	        	        	        break;
            	        	        	        	
            	        	        	        	}

            	        	        	        	PushFollow(FOLLOW_lineattrdef_in_flaechentyp4756);
            	        	        	        	lineattrdef(c);
            	        	        	        	state._fsp--;
            	        	        	        	if (state.failed) return e;
            	        	        	        
            	        	        	        }
            	        	        	        break;
            	        	        	
            	        	        	}
            	        	        
            	        	        }
            	        	        break;
            	        	    case 3 :
            	        	        {
            	        	        	// The base comes first, and the overlap clause may follow
            	        	        	// it.
            	        	        	PushFollow(FOLLOW_stuetzpunkte_base_in_flaechentyp4768);
            	        	        	stuetzpunkte_base10 = stuetzpunkte_base();
            	        	        	state._fsp--;
            	        	        	if (state.failed) return e;
            	        	        	int alt125 = 2;
            	        	        	// If dfa125 rejects the overlap clause, schnittdef9 keeps
            	        	        	// its null value when it reaches the Surface constructor
            	        	        	// below.
            	        	        	alt125 = dfa125.Predict(input);
            	        	        	switch (alt125) 
            	        	        	{
            	        	        	    case 1 :
            	        	        	        {
            	        	        	        	int alt121b = 2;
            	        	        	        	int LA121_0 = input.LA(1);
            	        	        	        	
            	        	        	        	if ( ((LA121_0 >= NEWLINE && LA121_0 <= WHITESPACE) || LA121_0 == EXCLAMATION || LA121_0 == SLASH) )
            	        	        	        	{
            	        	        	        	    alt121b = 1;
            	        	        	        	}
            	        	        	        	switch (alt121b) 
            	        	        	        	{
            	        	        	        	    case 1 :
            	        	        	        	        {
            	        	        	        	        	PushFollow(FOLLOW_ws_in_flaechentyp4771);
            	        	        	        	        	ws();
            	        	        	        	        	state._fsp--;
            	        	        	        	        	if (state.failed) return e;
            	        	        	        	        
            	        	        	        	        }
            	        	        	        	        break;
            	        	        	        	
            	        	        	        	}

            	        	        	        	PushFollow(FOLLOW_schnittdef_in_flaechentyp4776);
            	        	        	        	schnittdef9 = schnittdef();
            	        	        	        	state._fsp--;
            	        	        	        	if (state.failed) return e;
            	        	        	        
            	        	        	        }
            	        	        	        break;
            	        	        	
            	        	        	}

            	        	        	if ( (state.backtracking==0) )
            	        	        	{
            	        	        	   // In this alternative the Surface is created only after
            	        	        	   // both the base and the optional overlap clause are
            	        	        	   // read, so it receives whichever of them were present.
            	        	        	   c = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.Surface(form7, stuetzpunkte8, stuetzpunkte_base10, schnittdef9); Item((ILIBase)c); 
            	        	        	}
            	        	        	int alt122 = 2;
            	        	        	alt122 = dfa127.Predict(input);
            	        	        	switch (alt122) 
            	        	        	{
            	        	        	    case 1 :
            	        	        	        {
            	        	        	        	int alt126 = 2;
            	        	        	        	int LA126_0 = input.LA(1);
            	        	        	        	
            	        	        	        	if ( ((LA126_0 >= NEWLINE && LA126_0 <= WHITESPACE) || LA126_0 == EXCLAMATION || LA126_0 == SLASH) )
            	        	        	        	{
            	        	        	        	    alt126 = 1;
            	        	        	        	}
            	        	        	        	switch (alt126) 
            	        	        	        	{
            	        	        	        	    case 1 :
            	        	        	        	        {
            	        	        	        	        	PushFollow(FOLLOW_ws_in_flaechentyp4789);
            	        	        	        	        	ws();
            	        	        	        	        	state._fsp--;
            	        	        	        	        	if (state.failed) return e;
            	        	        	        	        
            	        	        	        	        }
            	        	        	        	        break;
            	        	        	        	
            	        	        	        	}

            	        	        	        	PushFollow(FOLLOW_lineattrdef_in_flaechentyp4792);
            	        	        	        	lineattrdef(c);
            	        	        	        	state._fsp--;
            	        	        	        	if (state.failed) return e;
            	        	        	        
            	        	        	        }
            	        	        	        break;
            	        	        	
            	        	        	}
            	        	        
            	        	        }
            	        	        break;
            	        	
            	        	}

            	        
            	        }
            	        break;
            	    case 2 :
            	        {
            	        	// The AREA branch reads the shapes and the vertex domain in the same
            	        	// order as SURFACE. Unlike SURFACE, every path through it also
            	        	// requires the overlap clause.
            	        	PushFollow(FOLLOW_k_AREA_in_flaechentyp4801);
            	        	k_AREA();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        	PushFollow(FOLLOW_form_in_flaechentyp4805);
            	        	form7 = form();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        	PushFollow(FOLLOW_stuetzpunkte_in_flaechentyp4809);
            	        	stuetzpunkte8 = stuetzpunkte();
            	        	state._fsp--;
            	        	if (state.failed) return e;
            	        	int alt126 = 2;
            	        	// Alternative 1 is whitespace plus the overlap clause. Alternative 2
            	        	// is a base, optional whitespace and the overlap clause.
            	        	alt126 = dfa130.Predict(input);
            	        	switch (alt126) 
            	        	{
            	        	    case 1 :
            	        	        {
            	        	        	PushFollow(FOLLOW_ws_in_flaechentyp4816);
            	        	        	ws();
            	        	        	state._fsp--;
            	        	        	if (state.failed) return e;
            	        	        	PushFollow(FOLLOW_schnittdef_in_flaechentyp4820);
            	        	        	schnittdef9 = schnittdef();
            	        	        	state._fsp--;
            	        	        	if (state.failed) return e;
            	        	        
            	        	        }
            	        	        break;
            	        	    case 2 :
            	        	        {
            	        	        	PushFollow(FOLLOW_stuetzpunkte_base_in_flaechentyp4829);
            	        	        	stuetzpunkte_base10 = stuetzpunkte_base();
            	        	        	state._fsp--;
            	        	        	if (state.failed) return e;
            	        	        	int alt123 = 2;
            	        	        	int LA123_0 = input.LA(1);
            	        	        	
            	        	        	if ( ((LA123_0 >= NEWLINE && LA123_0 <= WHITESPACE) || LA123_0 == EXCLAMATION || LA123_0 == SLASH) )
            	        	        	{
            	        	        	    alt123 = 1;
            	        	        	}
            	        	        	switch (alt123) 
            	        	        	{
            	        	        	    case 1 :
            	        	        	        {
            	        	        	        	PushFollow(FOLLOW_ws_in_flaechentyp4831);
            	        	        	        	ws();
            	        	        	        	state._fsp--;
            	        	        	        	if (state.failed) return e;
            	        	        	        
            	        	        	        }
            	        	        	        break;
            	        	        	
            	        	        	}

            	        	        	// The overlap clause is mandatory after a base in an AREA.
            	        	        	// Leaving it out ends in a recognition error, or in
            	        	        	// state.failed while backtracking.
            	        	        	PushFollow(FOLLOW_schnittdef_in_flaechentyp4836);
            	        	        	schnittdef9 = schnittdef();
            	        	        	state._fsp--;
            	        	        	if (state.failed) return e;
            	        	        
            	        	        }
            	        	        break;
            	        	
            	        	}

            	        	if ( (state.backtracking==0) )
            	        	{
            	        	   // AreaPartition receives the same four values as Surface. The base
            	        	   // is null when alternative 1 was taken.
            	        	   c = new BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AreaPartition(form7, stuetzpunkte8, stuetzpunkte_base10, schnittdef9); Item((ILIBase)c); 
            	        	}
            	        	int alt127 = 2;
            	        	// The line-attribute part is optional for AREA as well, and it always
            	        	// fills the AreaPartition just created.
            	        	alt127 = dfa132.Predict(input);
            	        	switch (alt127) 
            	        	{
            	        	    case 1 :
            	        	        {
            	        	        	int alt128 = 2;
            	        	        	int LA128_0 = input.LA(1);
            	        	        	
            	        	        	if ( ((LA128_0 >= NEWLINE && LA128_0 <= WHITESPACE) || LA128_0 == EXCLAMATION || LA128_0 == SLASH) )
            	        	        	{
            	        	        	    alt128 = 1;
            	        	        	}
            	        	        	switch (alt128) 
            	        	        	{
            	        	        	    case 1 :
            	        	        	        {
            	        	        	        	PushFollow(FOLLOW_ws_in_flaechentyp4846);
            	        	        	        	ws();
            	        	        	        	state._fsp--;
            	        	        	        	if (state.failed) return e;
            	        	        	        
            	        	        	        }
            	        	        	        break;
            	        	        	
            	        	        	}

            	        	        	PushFollow(FOLLOW_lineattrdef_in_flaechentyp4849);
            	        	        	lineattrdef(c);
            	        	        	state._fsp--;
            	        	        	if (state.failed) return e;
            	        	        
            	        	        }
            	        	        break;
            	        	
            	        	}

            	        
            	        }
            	        break;
            	
            	}

            	if ( (state.backtracking==0) )
            	{
            	   // c is declared as IAttributeContainer. Both classes built here are also passed
            	   // to Item as ILIBase, so the casts depend on them deriving from ILIBase and
            	   // AttributeType. While backtracking c is still null, and the cast gives null.
            	   e = (BELDERIX.IM.CH.InterlisImport.ILI.Attributes.AttributeType) c; 
            	}
            
            }

        }

        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        // If an error was caught, or if the parse ran in backtracking mode, e is null at this
        // point.
        return e;
    }
    
     /// <summary>
     /// Parses k_LINEATTR, optional whitespace, EQUALS, one attribute, optional identification
     /// clauses, optional whitespace and k_END. Everything parsed is recorded in the given
     /// container. Nothing is returned, and a recognition error is reported and recovered from
     /// inside this method.
     /// </summary>
     public void lineattrdef(IAttributeContainer container)
    {

        try 
    	{
            {
            	// No whitespace is accepted before the keyword. The callers consume it before
            	// calling.
            	PushFollow(FOLLOW_k_LINEATTR_in_lineattrdef4875);
            	k_LINEATTR();
            	state._fsp--;
            	if (state.failed) return ;
            	int alt131 = 2;
            	int LA131_0 = input.LA(1);
            	
            	if ( ((LA131_0 >= NEWLINE && LA131_0 <= WHITESPACE) || LA131_0 == EXCLAMATION || LA131_0 == SLASH) )
            	{
            	    alt131 = 1;
            	}
            	switch (alt131) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_lineattrdef4877);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return ;
            	        
            	        }
            	        break;
            	
            	}

            	// The EQUALS token separates the keyword from the attribute definition.
            	Match(input,EQUALS,FOLLOW_EQUALS_in_lineattrdef4880); if (state.failed) return ;
            	PushFollow(FOLLOW_attribute_in_lineattrdef4882);
            	// The container is passed down so that the attribute is added to the Surface or
            	// AreaPartition that the caller created.
            	attribute(container);
            	state._fsp--;
            	if (state.failed) return ;
            	int alt133 = 2;
            	// dfa135 decides whether identification clauses follow the attribute or whether
            	// the definition goes straight to its end.
            	alt133 = dfa135.Predict(input);
            	switch (alt133) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_identifikationen_lineattr_in_lineattrdef4888);
            	        	identifikationen_lineattr(container);
            	        	state._fsp--;
            	        	if (state.failed) return ;
            	        
            	        }
            	        break;
            	    case 2 :
            	        {
            	        	if ( (state.backtracking==0) )
            	        	{
            	          				// When no identification clause is present, the container
            	          				// still gets an Identifications object. That object is
            	          				// empty, so later code finds a value instead of whatever
            	          				// was there before.
            	          				container.Identifications = new Identifications();  
            	          			}
            	        
            	        }
            	        break;
            	
            	}

            	int alt134 = 2;
            	int LA134_0 = input.LA(1);
            	
            	if ( ((LA134_0 >= NEWLINE && LA134_0 <= WHITESPACE) || LA134_0 == EXCLAMATION || LA134_0 == SLASH) )
            	{
            	    alt134 = 1;
            	}
            	switch (alt134) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_lineattrdef4900);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return ;
            	        
            	        }
            	        break;
            	
            	}

            	// k_END closes the line-attribute definition. It is the last token this method
            	// consumes.
            	PushFollow(FOLLOW_k_END_in_lineattrdef4903);
            	k_END();
            	state._fsp--;
            	if (state.failed) return ;
            
            }

        }

        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        return ;
    }
    
     /// <summary>
     /// Parses a DERIVATIVES block: the keyword, a name, optional domain definitions, one or more
     /// topics, k_END, the repeated name and POINT. It returns the Derivatives container holding
     /// the domains and topics. The container is passed to Item both after the header and after
     /// k_END.
     /// </summary>
     public Derivatives auswertungen()
    {   
        Derivatives container = null;
        
        string name11 = default(string);
        
        string n = default(string);
        
        System.Collections.Generic.IList<BELDERIX.IM.CH.InterlisImport.ILI.Domain> domains = null;
        
        BELDERIX.IM.CH.InterlisImport.ILI.Topic topic = null;
        

        try 
    	{
            {
            	int alt136 = 2;
            	int LA136_0 = input.LA(1);
            	
            	if ( ((LA136_0 >= NEWLINE && LA136_0 <= WHITESPACE) || LA136_0 == EXCLAMATION || LA136_0 == SLASH) )
            	{
            	    alt136 = 1;
            	}
            	switch (alt136) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_auswertungen4917);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return container;
            	        
            	        }
            	        break;
            	
            	}

            	PushFollow(FOLLOW_k_DERIVATIVES_in_auswertungen4920);
            	k_DERIVATIVES();
            	state._fsp--;
            	if (state.failed) return container;
            	// The whitespace between k_DERIVATIVES and the name is required.
            	PushFollow(FOLLOW_ws_in_auswertungen4922);
            	ws();
            	state._fsp--;
            	if (state.failed) return container;
            	PushFollow(FOLLOW_name_in_auswertungen4926);
            	name11 = name();
            	state._fsp--;
            	if (state.failed) return container;
            	if ( (state.backtracking==0) )
            	{
            	  			// The container is created as soon as the name is known, so the
            	  			// domains and topics that follow can be added to it. The result is
            	  			// null if parsing stops before this point or while backtracking.
            	  			container = new Derivatives(name11); Item(container); 
            	  		}
            	int alt139 = 2;
            	// The domain definitions are optional and are read at most once, before the first
            	// topic.
            	alt139 = dfa138.Predict(input);
            	switch (alt139) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_wertebereichdef_in_auswertungen4936);
            	        	domains = wertebereichdef();
            	        	state._fsp--;
            	        	if (state.failed) return container;
            	        	if ( (state.backtracking==0) )
            	        	{
            	        	   // Each parsed domain is added to the container in the order it was
            	        	   // returned.
            	        	   foreach (var c in domains) container.Add(c); 
            	        	}
            	        
            	        }
            	        break;
            	
            	}

            	// cnt140 counts parsed topics so that the loop below can require at least one.
            	int cnt140 = 0;
            	while (true) 
            	{
            	    int alt140 = 2;
            	    alt140 = dfa139.Predict(input);
            	    if (alt140 == 1)
            	    {
            	    	PushFollow(FOLLOW_thema_in_auswertungen4950);
            	    	topic = thema();
            	    	state._fsp--;
            	    	if (state.failed) return container;
            	    	if ( (state.backtracking==0) )
            	    	{
            	    	  			container.Add(topic);  
            	    	  		}
            	    }
            	    else
            	    {
            	        // The loop ends normally once at least one topic was parsed. For example,
            	        // with two topics cnt140 is 2 when the predictor rejects a third, and the
            	        // loop breaks.
            	        if (cnt140 >= 1) break;
            	        // If not even one topic was found, the rule fails: silently through
            	        // state.failed while backtracking, otherwise with an EarlyExitException
            	        // that the catch block reports.
            	        if ( state.backtracking > 0 ) {state.failed = true; return container;}
            	        EarlyExitException eee = new EarlyExitException(139, input);
            	        throw eee;
            	    }
            	    cnt140++;
            	}
            	
            	int alt141 = 2;
            	int LA141_0 = input.LA(1);
            	
            	if ( ((LA141_0 >= NEWLINE && LA141_0 <= WHITESPACE) || LA141_0 == EXCLAMATION || LA141_0 == SLASH) )
            	{
            	    alt141 = 1;
            	}
            	switch (alt141) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_auswertungen4965);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return container;
            	        
            	        }
            	        break;
            	
            	}

            	PushFollow(FOLLOW_k_END_in_auswertungen4968);
            	k_END();
            	state._fsp--;
            	if (state.failed) return container;
            	if ( (state.backtracking==0) )
            	{
            	   // Item is called a second time with the same container, now that all of its
            	   // domains and topics have been added.
            	   Item(container); 
            	}
            	PushFollow(FOLLOW_ws_in_auswertungen4978);
            	ws();
            	state._fsp--;
            	if (state.failed) return container;
            	PushFollow(FOLLOW_name_in_auswertungen4982);
            	n = name();
            	state._fsp--;
            	if (state.failed) return container;
            	if ( (state.backtracking==0) )
            	{
            	   // The name after k_END is compared with the name from the header. The check is
            	   // skipped while backtracking.
            	   AssertEquals(name11, n); 
            	}
            	int alt142 = 2;
            	int LA142_0 = input.LA(1);
            	
            	if ( ((LA142_0 >= NEWLINE && LA142_0 <= WHITESPACE) || LA142_0 == EXCLAMATION || LA142_0 == SLASH) )
            	{
            	    alt142 = 1;
            	}
            	switch (alt142) 
            	{
            	    case 1 :
            	        {
            	        	PushFollow(FOLLOW_ws_in_auswertungen4992);
            	        	ws();
            	        	state._fsp--;
            	        	if (state.failed) return container;
            	        
            	        }
            	        break;
            	
            	}

            	// The block must end with a POINT token, and whitespace is allowed before it.
            	Match(input,POINT,FOLLOW_POINT_in_auswertungen4995); if (state.failed) return container;
            
            }

        }

        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        // The container is returned even after a caught error, holding whatever was added before
        // the error occurred.
        return container;
    }
    }
}
