/*
 * Recognizes the lowest level of the input grammar, where each token stands for one character
 * class such as CAP_W, DIG_0, SLASH or WHITESPACE. Keywords are matched letter by letter; single
 * characters are gathered into numbers, names, explanations and comments; ws consumes whitespace
 * and hands explanation and comment text to lastItem. The numeric rules build on each other: digit
 * feeds posNumber, code chooses posNumber or hexNumber, and decNumber joins posNumber, fraction
 * and an S scale. detectModelName walks the header up to the model keyword and returns the model
 * name. Every rule pairs PushFollow with state._fsp-- around nested calls, checks state.failed
 * after each step, and runs its actions only when state.backtracking is zero, so speculative runs
 * build no values.
 */
using System.Text;
using Antlr.Runtime;

namespace BELDERIX.IM.CH.InterlisImport.ILI
{
public 		partial class 		ILIParser 		: Parser
{
/// <summary>
/// Matches W, I, T, H as four uppercase-letter tokens in a row. While backtracking, a mismatch sets
/// state.failed and returns; otherwise it raises RecognitionException, which is reported and
/// recovered below.
/// </summary>
public void k_WITH()
		{   
			try 
			{
			    // javasrc/ILIParser.g:558:18: CAP_W CAP_I CAP_T CAP_H
			    {
			    	// Each step returns at once on failure, so later letters are never tested
			    	// after an earlier one has failed.
			    	Match(input,CAP_W,FOLLOW_CAP_W_in_k_WITH1555); if (state.failed) return ;
			    
			    Match(input,CAP_I,FOLLOW_CAP_I_in_k_WITH1557); if (state.failed) return ;
			    
			    Match(input,CAP_T,FOLLOW_CAP_T_in_k_WITH1559); if (state.failed) return ;
			    
			    Match(input,CAP_H,FOLLOW_CAP_H_in_k_WITH1561); if (state.failed) return ;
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
/// WITH is a prefix of this keyword, so calling k_WITH on this input would succeed after four
/// tokens and leave O, U, T unread; a caller must choose between the two rules before calling
/// either.
/// </summary>
public void k_WITHOUT()
		{   
			try 
			{
			    // javasrc/ILIParser.g:561:18: CAP_W CAP_I CAP_T CAP_H CAP_O CAP_U CAP_T
			    {
			    	Match(input,CAP_W,FOLLOW_CAP_W_in_k_WITHOUT1568); if (state.failed) return ;
			    
			    Match(input,CAP_I,FOLLOW_CAP_I_in_k_WITHOUT1570); if (state.failed) return ;
			    
			    Match(input,CAP_T,FOLLOW_CAP_T_in_k_WITHOUT1572); if (state.failed) return ;
			    
			    Match(input,CAP_H,FOLLOW_CAP_H_in_k_WITHOUT1574); if (state.failed) return ;
			    
			    Match(input,CAP_O,FOLLOW_CAP_O_in_k_WITHOUT1576); if (state.failed) return ;
			    
			    Match(input,CAP_U,FOLLOW_CAP_U_in_k_WITHOUT1578); if (state.failed) return ;
			    
			    Match(input,CAP_T,FOLLOW_CAP_T_in_k_WITHOUT1580); if (state.failed) return ;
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
/// Accepts one letter token and returns the first character of its text. It returns '\0' when
/// backtracking, when it fails, or when recovering from an error.
/// </summary>
public char letter()
		{   
		    char result = '\0';
		
			IToken l_letter = null;
		    	try 
			{
			    {
			    l_letter = input.LT(1);
			    	// The test is a range over token-type numbers, so it accepts every type
			    	// numbered from CAP_A to LOW_Z, and only that range.
			    	if (input.LA(1)>=CAP_A && input.LA(1)<=LOW_Z) 
				{
				    input.Consume();
			    	    // Clearing errorRecovery lets the next syntax error be reported again
			    	    // instead of being suppressed as a follow-on error.
			    	    state.errorRecovery = false;state.failed = false;
				}
				else 
				{
				    // During speculative parsing no exception is raised; the flag tells the caller
				    // to back off.
				    if (state.backtracking > 0) 
				    {
				    	state.failed = true;
				    	return result;
				    }
				    MismatchedSetException mse =
				        new MismatchedSetException(null,input);
				    throw mse;
				}
			    
			    if ( state.backtracking == 0 )  
			    {
			        // l_letter was taken before Consume, so it still refers to the token that
			        // matched and not to the next one.
			        result = l_letter.Text[0];
			    }
			    }
			}    	
			catch (RecognitionException re)
			{
			    // After the report, Recover skips tokens to a resynchronisation point, and result
			    // stays '\0'.
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
/// <summary>
/// Same scheme as letter, restricted to the type range DIG_0 to DIG_9; it returns the character,
/// for example '7', not its numeric value.
/// </summary>
public char digit()
		{   
		    char result = '\0';
		
			IToken l_digit = null;
		    	try 
			{
			    // javasrc/ILIParser.g:570:17: ( DIG_0 | DIG_1 | DIG_2 | DIG_3 | DIG_4 | DIG_5 | DIG_6 | DIG_7 | DIG_8 | DIG_9 )
			    {
			    l_digit = input.LT(1);
			    	if ((input.LA(1)>=DIG_0 && input.LA(1)<=DIG_9)) 
				{
				    input.Consume();
			    	    state.errorRecovery = false;state.failed = false;
				}
				else 
				{
				    if (state.backtracking > 0) 
				    {
				    	state.failed = true;
				    	return result;
				    }
				    MismatchedSetException mse =
				        new MismatchedSetException(null,input);
				    throw mse;
				}
			    
			    if ( state.backtracking == 0 )  
			    {
			        result = l_digit.Text[0];
			    }
			    }
			}    	
			catch (RecognitionException re)
			{
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
/// <summary>
/// Accepts A–F, a–f or 0–9 and returns the character itself; hexNumber turns it into a value
/// through ParseHexDigit.
/// </summary>
public char hexDigit()
		{   
		    char result = '\0';
		
			IToken l_hexDigit = null;
		    	try 
			{
			    {
			    l_hexDigit = input.LT(1);
			    	if ((input.LA(1)>=CAP_A && input.LA(1)<=CAP_F)||(input.LA(1)>=LOW_A && input.LA(1)<=LOW_F)||(input.LA(1)>=DIG_0 && input.LA(1)<=DIG_9)) 
				{
				    input.Consume();
			    	    state.errorRecovery = false;state.failed = false;
				}
				else 
				{
				    if (state.backtracking > 0) 
				    {
				    	state.failed = true;
				    	return result;
				    }
				    MismatchedSetException mse =
				        new MismatchedSetException(null,input);
				    throw mse;
				}
			    
			    if ( state.backtracking == 0 )  
			    {
			        result = l_hexDigit.Text[0];
			    }
			    }
			}    	
			catch (RecognitionException re)
			{
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
/// <summary>
/// Builds a non-negative decimal long from one or more digit tokens. It returns 0 when backtracking
/// or on failure.
/// </summary>
public long posNumber()
		{   
		    long result = 0L;
		
			char l_digit = '\0';
		    	try 
			{
			    // javasrc/ILIParser.g:578:17: l_digit= digit (l_digit= digit )*
			    {
			    PushFollow(FOLLOW_digit_in_posNumber2013);
			    l_digit = digit();
			    	// Popping the follow set pushed just before keeps the follow stack balanced;
			    	// error recovery in later rules uses that stack.
			    	state._fsp--;
			    	
			    if (state.failed) return result;
			    }
			    
			    if ( state.backtracking == 0 )  
			    {
			        // A digit character minus '0' gives its value, for example '7' - '0' = 7.
			        result = l_digit - '0';
			    }
			    
			    bool loop1Done = false;
			    do 
			    {
			        int alt1 = 2;
			        int LA1_0 = input.LA(1);
			        
			        // The loop goes on only while the next token is a digit; any other token ends
			        // the number and is left unread.
			        if ( ((LA1_0 >= DIG_0 && LA1_0 <= DIG_9)) )
			        {
			            alt1 = 1;
			        }
			
			        switch (alt1) 
				{
				    case 1 :
					{
					PushFollow(FOLLOW_digit_in_posNumber2028);
					l_digit = digit();
					state._fsp--;
					    
					if (state.failed) return result;
					
					if ( state.backtracking == 0 )  
					{
					    // (result<<3) + (result<<1) equals result*8 + result*2 = result*10. For
					    // "123" the value goes 1, 12, 123. Nothing here limits the digit count; in
					    // C#'s default unchecked context a value past long.MaxValue wraps around.
					    result = (result<<3) + (result<<1) + (l_digit - '0');
					}
					}
				    	break;
				
				default:
				    loop1Done = true;
				    break;
				}
			    } while (!loop1Done);
			}    	
			catch (RecognitionException re)
			{
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
/// <summary>
/// Reads a point and one or more digits and returns their value as a fraction below 1.
/// </summary>
public double fraction()
		{   
		    double result = 0.0;
		
			char l_digit = '\0';
		    	
			long lhsValue = 0L;
			// divider starts at 10 because the first digit is tenths, and it gains one factor of
			// ten for each further digit.
			long divider = 10;
		    try 
			{
			    // javasrc/ILIParser.g:588:17: POINT l_digit= digit (l_digit= digit )*
			    Match(input,POINT,FOLLOW_POINT_in_fraction2060); if (state.failed) return result;
			    
			    {
			    PushFollow(FOLLOW_digit_in_fraction2064);
			    l_digit = digit();
			    	state._fsp--;
			    	
			    if (state.failed) return result;
			    }
			    
			    if ( state.backtracking == 0 )  
			    {
			        lhsValue = l_digit - '0';
			    }
			    
			    bool loop2Done = false;
			    do 
			    {
			        int alt2 = 2;
			        int LA2_0 = input.LA(1);
			        
			        if ( ((LA2_0 >= DIG_0 && LA2_0 <= DIG_9)) )
			        {
			            alt2 = 1;
			        }
			
			        switch (alt2) 
				{
				    case 1 :
					{
					PushFollow(FOLLOW_digit_in_fraction2078);
					l_digit = digit();
					state._fsp--;
					    
					if (state.failed) return result;
					
					if ( state.backtracking == 0 )  
					{
					    lhsValue = (lhsValue<<3) + (lhsValue<<1) + (l_digit - '0');
					         // For ".25": lhsValue 2 with divider 10, then 25 with divider 100,
					         // giving 0.25. For ".05": lhsValue 0, then 5 with divider 100, giving
					         // 0.05, so leading zeros keep their place.
					         divider*=10;
					    }
					}
				    	break;
				
				default:
				    loop2Done = true;
				    break;
				}
			    } while (!loop2Done);
			    
			    if ( state.backtracking == 0 )  
			    {
			        // Both operands are cast to double so the division is not an integer division,
			        // which would give 0.
			        result = ((double)lhsValue) / ((double)divider);
			    }
			}    	
			catch (RecognitionException re)
			{
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
/// <summary>
/// Requires a 0 token, then x or X, then at least one hex digit, and returns the accumulated value.
/// </summary>
public long hexNumber()
		{   
		    long result = 0L;
		
			char l_hexDigit = '\0';
		    	try 
			{
			    Match(input,DIG_0,FOLLOW_DIG_0_in_hexNumber2112); if (state.failed) return result;
			    
			    if (input.LA(1)==CAP_X||input.LA(1)==LOW_X) 
				{
				    input.Consume();
			    	    state.errorRecovery = false;state.failed = false;
				}
				else 
				{
				    if (state.backtracking > 0) 
				    {
				    	state.failed = true;
				    	return result;
				    }
				    MismatchedSetException mse =
				        new MismatchedSetException(null,input);
				    throw mse;
				}
			    
			    {
			    PushFollow(FOLLOW_hexDigit_in_hexNumber2125);
			    l_hexDigit = hexDigit();
			    	state._fsp--;
			    	
			    if (state.failed) return result;
			    }
			    
			    if ( state.backtracking == 0 )  
			    {
			        // The digit's value comes from ParseHexDigit; no range check happens here
			        // beyond what hexDigit already matched.
			        result = ParseHexDigit(l_hexDigit);
			    }
			    
			    bool loop3Done = false;
			    do 
			    {
			        int alt3 = 2;
			        int LA3_0 = input.LA(1);
			        
			        if ( ((LA3_0 >= CAP_A && LA3_0 <= CAP_F)||(LA3_0 >= LOW_A && LA3_0 <= LOW_F)||(LA3_0 >= DIG_0 && LA3_0 <= DIG_9)) )
			        {
			            alt3 = 1;
			        }
			
			        switch (alt3) 
				{
				    case 1 :
					{
					PushFollow(FOLLOW_hexDigit_in_hexNumber2139);
					l_hexDigit = hexDigit();
					state._fsp--;
					    
					if (state.failed) return result;
					
					if ( state.backtracking == 0 )  
					{
					    // Shifting left by 4 multiplies by 16 before the next digit's value is
					    // added, so each further digit moves the earlier ones up one hex place.
					    result = (result<<4) + ParseHexDigit(l_hexDigit);
					    }
					}
				    	break;
				
				default:
				    loop3Done = true;
				    break;
				}
			    } while (!loop3Done);
			}    	
			catch (RecognitionException re)
			{
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
/// <summary>
/// Chooses between decimal and hexadecimal by looking up to two tokens ahead, then returns that
/// rule's value.
/// </summary>
public long code()
		{   
		    long result = 0L;
		
			long posNumberResult = 0L;

			long hexNumberResult = 0L;
		    	try 
			{
			    int alt4 = 2;
			    int LA4_0 = input.LA(1);
			    
			    // A leading 0 is ambiguous: 0 followed by x or X goes to hexNumber; 0 followed by
			    // a digit, comma, exclamation mark, a type in SEMICOLON..SLASH or in
			    // NEWLINE..WHITESPACE goes to posNumber. Thus "0x10" takes branch 2, and both
			    // "042" (value 42) and "0;" (value 0) take branch 1.
			    if ( (LA4_0 == DIG_0) )
			    {
			        int LA4_1 = input.LA(2);
			        
			        if ( (LA4_1 == CAP_X || LA4_1 == LOW_X) )
			        {
			            alt4 = 2;
			        }
			        else if ( ((LA4_1 >= DIG_0 && LA4_1 <= DIG_9) || LA4_1 == COMMA || LA4_1 == EXCLAMATION || (LA4_1 >= SEMICOLON && LA4_1 <= SLASH) || (LA4_1 >= NEWLINE && LA4_1 <= WHITESPACE)) )
			        {
			            alt4 = 1;
			        } 
			        else 
			        {
			            // Any other token after 0 gives no viable choice; it fails silently while
			            // backtracking and raises NoViableAltException otherwise.
			            if (state.backtracking > 0) {state.failed = true; return result;}
			            NoViableAltException nvae_d4s1 =
			                new NoViableAltException("606:17: ( ( DIG_0 ( LOW_X | CAP_X ) )=>hexNumber | ( DIG_1 | DIG_2 | DIG_3 | DIG_4 | DIG_5 | DIG_6 | DIG_7 | DIG_8 | DIG_9 ) ( DIG_1 | DIG_2 | DIG_3 | DIG_4 | DIG_5 | DIG_6 | DIG_7 | DIG_8 | DIG_9 | DIG_0 )* | DIG_0 ( QUOTE | POINT | CAP_E | LOW_E | CAP_G | LOW_G | CAP_S | LOW_S | MINUS | PLUS | ASTERISK | CAP_X | LOW_X | MINUS | SEMICOLON | SLASH | NEWLINE | ( WHITESPACE )+ )=>posNumber )", 4, 1, input);
			            
			            throw nvae_d4s1;
			        }
			    }
			    else if ( ((LA4_0 >= DIG_1 && LA4_0 <= DIG_9)) )
			    {
			        // Digits 1 to 9 can only start a decimal number, so no second token is needed.
			        alt4 = 1;
			    } 
			    else 
			    {
			        if (state.backtracking > 0) {state.failed = true; return result;}
			        NoViableAltException nvae_d4s0 =
			            new NoViableAltException("606:17: ( ( DIG_0 ( LOW_X | CAP_X ) )=>hexNumber | ( DIG_1 | DIG_2 | DIG_3 | DIG_4 | DIG_5 | DIG_6 | DIG_7 | DIG_8 | DIG_9 ) ( DIG_1 | DIG_2 | DIG_3 | DIG_4 | DIG_5 | DIG_6 | DIG_7 | DIG_8 | DIG_9 | DIG_0 )* | DIG_0 ( QUOTE | POINT | CAP_E | LOW_E | CAP_G | LOW_G | CAP_S | LOW_S | MINUS | PLUS | ASTERISK | CAP_X | LOW_X | MINUS | SEMICOLON | SLASH | NEWLINE | ( WHITESPACE )+ )=>posNumber )", 4, 0, input);
			        
			        throw nvae_d4s0;
			    }
			    
			    switch (alt4) 
			    {
			        case 1 :
			            {
			            PushFollow(FOLLOW_posNumber_in_code2163);
			            posNumberResult = posNumber();
			            	state._fsp--;
			            	
			            if (state.failed) return result;
			            
			            if ( state.backtracking == 0 )  
			            {
			                result = posNumberResult;
			            }
			            }
			            break;
			        case 2 :
			            {
			            PushFollow(FOLLOW_hexNumber_in_code2175);
			            hexNumberResult = hexNumber();
			            	state._fsp--;
			            	
			            if (state.failed) return result;
			            
			            if ( state.backtracking == 0 )  
			            {
			                result = hexNumberResult;
			            }
			            }
			            break;
			    }
			}    	
			catch (RecognitionException re)
			{
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
/// <summary>
/// Parses an optional sign, an integer part, an optional fraction and an optional S followed by a
/// power of ten. For "-12.5S2": the sign is noted, the integer part gives 12, the fraction gives
/// 12.5, the scale gives 1250, and negation gives -1250.
/// </summary>
public double decNumber()
		{   
		    double result = 0.0;
		
			long exponent = 0L;
			double fractionResult = 0.0;
			bool negateResult = false;
		    	try 
			{
			    // No sign token leaves alt11 at 3, which matches no case, so the sign is optional.
			    int alt11 = 3;
			    int LA11_0 = input.LA(1);
			    
			    if ( (LA11_0 == PLUS) )
			    {
			        alt11 = 1;
			    }
			    else if ( (LA11_0 == MINUS) )
			    {
			        alt11 = 2;
			    }
			    switch (alt11) 
			    {
			        case 1 :
			            Match(input,PLUS,FOLLOW_PLUS_in_decNumber2208); if (state.failed) return result;
			            break;
			        case 2 :
			            Match(input,MINUS,FOLLOW_MINUS_in_decNumber2213); if (state.failed) return result;
			            
			            if ( state.backtracking == 0 )  
			            {
			                negateResult=true;
			            }
			            break;
			    }
			    
			    {
			    PushFollow(FOLLOW_posNumber_in_decNumber2230);
			    // The variable exponent first holds the integer part here and is reused for the
			    // scale below.
			    exponent = posNumber();
			    	state._fsp--;
			    	
			    if (state.failed) return result;
			    }
			    
			    if ( state.backtracking == 0 )  
			    {
			        result = exponent;
			    }
			    
			    int alt7 = 2;
			    int LA7_0 = input.LA(1);
			    
			    // The fraction is taken only when the point is followed by a digit, so in "12."
			    // the point is left unread and the value is 12.
			    if ( (LA7_0 == POINT) )
			    {
			        int LA7_1 = input.LA(2);
			        
			        if ( ((LA7_1 >= DIG_0 && LA7_1 <= DIG_9)) )
			        {
			            alt7 = 1;
			        }
			    }
			    switch (alt7) 
			    {
			        case 1 :
			            {
			            PushFollow(FOLLOW_fraction_in_decNumber2242);
			            fractionResult = fraction();
			            	state._fsp--;
			            	
			            if (state.failed) return result;
			            
			            if ( state.backtracking == 0 )  
			            {
			                result += fractionResult;
			            }
			            }
			            break;
			    }
			    
			    int alt8 = 2;
			    int LA8_0 = input.LA(1);
			    
			    // Only an uppercase S starts a scale. Its exponent comes from posNumber and so can
			    // never be negative.
			    if ( (LA8_0 == CAP_S) )
			    {
			        alt8 = 1;
			    }
			    switch (alt8) 
			    {
			        case 1 :
			            {
			            Match(input,CAP_S,FOLLOW_CAP_S_in_decNumber2258); if (state.failed) return result;
			            
			            PushFollow(FOLLOW_posNumber_in_decNumber2262);
			            exponent = posNumber();
			            	state._fsp--;
			            	
			            if (state.failed) return result;
			            
			            if ( state.backtracking == 0 )  
			            {
			                // Math.Pow(10, n) gives 10 to the n, so S3 multiplies the value by
			                // 1000.
			                result *= System.Math.Pow(10d,(double)exponent);
			            }
			            }
			            break;
			    }
			    
			    if ( state.backtracking == 0 )  
			    {
			        	    // The sign is applied last, to the complete value after fraction and
			        	    // scale.
			        	    if (negateResult){
			        	        result =-result;
			        	    }
			    }
			}    	
			catch (RecognitionException re)
			{
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
/// <summary>
/// Reads a letter, then any mix of letters, digits and underscores, and returns them as one string;
/// "Model_2" returns "Model_2". It returns null when backtracking or on failure.
/// </summary>
public string name()
		{   
		    string result = null;
		
			char l_letter = '\0';

			char l_digit = '\0';
			
			StringBuilder sb=new StringBuilder();
		    	try 
			{
			    PushFollow(FOLLOW_letter_in_name2309);
			    l_letter = letter();
			    	state._fsp--;
			    	
			    if (state.failed) return result;
			    
			    if ( state.backtracking == 0 )  
			    {
			        sb.Append(l_letter);
			    }
			    
			    bool loop8Done = false;
			    while (!loop8Done) 
			    {
			        int alt8 = 4;
			        // dfa8.Predict decides whether to go on: 1 reads a letter, 2 a digit, 3 an
			        // underscore, and any other value ends the name and leaves the token unread.
			        alt8 = dfa8.Predict(input);
			        switch (alt8) 
				{
				    case 1 :
					{
					PushFollow(FOLLOW_letter_in_name2341);
					l_letter = letter();
					state._fsp--;
					    
					if (state.failed) return result;
					
					if ( state.backtracking == 0 )  
					{
					    sb.Append(l_letter);
					    }
					}
				    	break;
				    case 2 :
					{
					PushFollow(FOLLOW_digit_in_name2355);
					l_digit = digit();
					state._fsp--;
					    
					if (state.failed) return result;
					
					if ( state.backtracking == 0 )  
					{
					    sb.Append(l_digit);
					    }
					}
				    	break;
				    case 3 :
					{
					Match(input,UNDERSCORE,FOLLOW_UNDERSCORE_in_name2369); if (state.failed) return result;
					
					if ( state.backtracking == 0 )  
					{
					    sb.Append('_');
					    }
					}
				    	break;
				
				default:
				    loop8Done = true;
				    break;
				}
			    }
			    
			    if ( state.backtracking == 0 )  
			    {
			        result = sb.ToString();
			    }
			}    	
			catch (RecognitionException re)
			{
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
/// <summary>
/// Reads text enclosed in a pair of // marks and returns it trimmed; "// a/b //" returns "a/b".
/// </summary>
public string explanation()
		{   
		    string result = null;
		
			IToken l_text = null;
		    	
			StringBuilder sb=new StringBuilder();
		    try 
			{
			    Match(input,SLASH,FOLLOW_SLASH_in_explanation2417); if (state.failed) return result;
			    
			    Match(input,SLASH,FOLLOW_SLASH_in_explanation2419); if (state.failed) return result;
			    
			    bool loop9Done = false;
			    while (!loop9Done) 
			    {
			        int alt9 = 2;
			        int LA9_0 = input.LA(1);
			        
			        // A single slash is treated as text only when the token after it falls in the
			        // content ranges. Otherwise the loop stops, and the closing pair of slashes is
			        // matched below.
			        if ( (LA9_0 == SLASH) )
			        {
			            int LA9_1 = input.LA(2);
			            
			            // The content test uses the type ranges CAP_A..SEMICOLON and
			            // SMALLER..UNKNOWN, so its effect depends on how the token types are
			            // numbered.
			            if ( ((LA9_1 >= CAP_A && LA9_1 <= SEMICOLON) || (LA9_1 >= SMALLER && LA9_1 <= UNKNOWN)) )
			            {
			                alt9 = 1;
			            }
			        }
			        else if ( ((LA9_0 >= CAP_A && LA9_0 <= SEMICOLON) || (LA9_0 >= SMALLER && LA9_0 <= UNKNOWN)) )
			        {
			            alt9 = 1;
			        }
			
			        switch (alt9) 
				{
				    case 1 :
					{
					int alt10 = 2;
					int LA10_0 = input.LA(1);
					
					if ( (LA10_0 == SLASH) )
					{
					    alt10 = 1;
					}
					switch (alt10) 
					{
					    case 1 :
						{
						// The slash that passed the two-token test is kept as text, and the
						// content token after it is read next.
						Match(input,SLASH,FOLLOW_SLASH_in_explanation2424); if (state.failed) return result;
						
						if ( state.backtracking == 0 )  
						{
						    sb.Append('/');
						    }
						}
						break;
					}
					
					l_text = input.LT(1);
					if ((input.LA(1)>=CAP_A && input.LA(1)<=SEMICOLON)||(input.LA(1)>=SMALLER && input.LA(1)<=UNKNOWN)) 
					{
					    input.Consume();
				    	    state.errorRecovery = false;state.failed = false;
					}
					else 
					{
					    if (state.backtracking > 0) 
					    {
					    	state.failed = true;
					    	return result;
					    }
					    MismatchedSetException mse =
					        new MismatchedSetException(null,input);
					    throw mse;
					}
					
					if ( state.backtracking == 0 )  
					{
					    // The whole token text is appended, not just its first character as letter
					    // and digit return.
					    sb.Append(l_text.Text);
					    }
					}
				    	break;
				
				default:
				    loop9Done = true;
				    break;
				}
			    }
			    
			    // If the loop stopped at anything other than two slashes, this Match raises an
			    // error that the catch below reports and recovers from.
			    Match(input,SLASH,FOLLOW_SLASH_in_explanation2454); if (state.failed) return result;
			    
			    Match(input,SLASH,FOLLOW_SLASH_in_explanation2456); if (state.failed) return result;
			    
			    if ( state.backtracking == 0 )  
			    {
			        	    result=sb.ToString().Trim();
			    }
			}    	
			catch (RecognitionException re)
			{
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
/// <summary>
/// Reads !! followed by text up to a newline or end of input and returns it trimmed; "!! note"
/// followed by a newline returns "note".
/// </summary>
public string comment()
		{   
		    string result = null;
		
			IToken l_text = null;
		    	
			StringBuilder sb=new StringBuilder();
		    try 
			{
			    Match(input,EXCLAMATION,FOLLOW_EXCLAMATION_in_comment2487); if (state.failed) return result;
			    
			    Match(input,EXCLAMATION,FOLLOW_EXCLAMATION_in_comment2489); if (state.failed) return result;
			    
			    bool loop11Done = false;
			    do 
			    {
			        int alt11 = 2;
			        int LA11_0 = input.LA(1);
			        
			        // Text tokens are those typed in CAP_A..UNDERSCORE or WHITESPACE..UNKNOWN; the
			        // first token outside both ranges ends the text.
			        if ( ((LA11_0 >= CAP_A && LA11_0 <= UNDERSCORE) || (LA11_0 >= WHITESPACE && LA11_0 <= UNKNOWN)) )
			        {
			            alt11 = 1;
			        }
			
			        switch (alt11) 
				{
				    case 1 :
					{
					l_text = input.LT(1);
					if ((input.LA(1)>=CAP_A && input.LA(1)<=UNDERSCORE)||(input.LA(1)>=WHITESPACE && input.LA(1)<=UNKNOWN)) 
					{
					    input.Consume();
				    	    state.errorRecovery = false;state.failed = false;
					}
					else 
					{
					    if (state.backtracking > 0) 
					    {
					    	state.failed = true;
					    	return result;
					    }
					    MismatchedSetException mse =
					        new MismatchedSetException(null,input);
					    throw mse;
					}
					
					if ( state.backtracking == 0 )  
					{
					    sb.Append(l_text.Text);
					    }
					}
				    	break;
				
				default:
				    loop11Done = true;
				    break;
				}
			    } while (!loop11Done);
			    
			    // (NEWLINE | EOF )
			    if (input.LA(1)==EOF||input.LA(1)==NEWLINE) 
			    {
			        input.Consume();
			    	    state.errorRecovery = false;state.failed = false;
			    }
			    else 
			    {
			        if (state.backtracking > 0) 
			        {
			        	state.failed = true;
			        	return result;
			        }
			        MismatchedSetException mse =
			            new MismatchedSetException(null,input);
			        throw mse;
			    }
			    
			    if ( state.backtracking == 0 )  
			    {
			        	    // Trim drops the space after !! and any trailing whitespace.
			        	    result=sb.ToString().Trim();
			    }
			}    	
			catch (RecognitionException re)
			{
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
/// <summary>
/// Consumes one or more whitespace, newline, explanation or comment items. The text of each
/// explanation and comment goes to lastItem when one is set.
/// </summary>
public void ws()
		{   
			string explanationResult = null;

			string commentResult = null;
		    try 
			{
			    {
			    	int cnt12 = 0;
			    	bool loop12Done = false;
			    	while (!loop12Done) 
			    	{
			    	    int alt12 = 5;
			    	    // The choice looks only at the first token: a lone SLASH still enters
			    	    // explanation, which then needs a second slash or reports an error.
			    	    switch ( input.LA(1) ) 
			    	    {
			    	    case WHITESPACE:
			    	    	{
			    	        alt12 = 1;
			    	        }
			    	        break;
			    	    case NEWLINE:
			    	    	{
			    	        alt12 = 2;
			    	        }
			    	        break;
			    	    case SLASH:
			    	    	{
			    	        alt12 = 3;
			    	        }
			    	        break;
			    	    case EXCLAMATION:
			    	    	{
			    	        alt12 = 4;
			    	        }
			    	        break;
			    	    }
			    	
			    	    switch (alt12) 
			    		{
			    			case 1 :
			    				{
			    				Match(input,WHITESPACE,FOLLOW_WHITESPACE_in_ws2536); if (state.failed) return ;
			    				}
			    			    break;
			    			case 2 :
			    				{
			    				Match(input,NEWLINE,FOLLOW_NEWLINE_in_ws2540); if (state.failed) return ;
			    				}
			    			    break;
			    			case 3 :
			    				{
			    				PushFollow(FOLLOW_explanation_in_ws2544);
			    				explanationResult = explanation();
			    				state._fsp--;
			    				    
			    				if (state.failed) return ;
			    				
			    				if ( state.backtracking == 0 )  
			    				{
			    				    	    // lastItem is shared parser state; whatever it holds
			    				    	    // when this runs receives the text. When it is null
			    				    	    // the text is read and dropped.
			    				    	    if (lastItem!=null){
			    				    	        lastItem.AddExplanation(explanationResult);
			    				    	    }
			    				}
			    				}
			    			    break;
			    			case 4 :
			    				{
			    				PushFollow(FOLLOW_comment_in_ws2553);
			    				commentResult = comment();
			    				state._fsp--;
			    				    
			    				if (state.failed) return ;
			    				
			    				if ( state.backtracking == 0 )  
			    				{
			    				    	    if(lastItem!=null){
			    				    	        lastItem.AddComment(commentResult);
			    				    	    }
			    				}
			    				}
			    			    break;
			    	
			    	    	default:
			    	    	    // cnt12 enforces at least one item: a first token that fits none
			    	    	    // of the cases gives EarlyExitException, or silent failure while
			    	    	    // backtracking, and on later passes it just ends the loop.
			    	    	    if (cnt12 >= 1)
			    	    	    {
			    	    	        loop12Done = true;
			    	    	        break;
			    	    	    }
			    	    	    if (state.backtracking > 0) {state.failed = true; return ;}
			    	    	    EarlyExitException eee =
			    	    	        new EarlyExitException(12, input);
			    	    	    throw eee;
			    	    }
			    	    cnt12++;
			    	}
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
/// Same loop as ws but without the explanation branch, so a SLASH ends it and is left for the
/// caller.
/// </summary>
public void wsNoExplanation()
		{   
			string commentResult = null;
		    try 
			{
			    {
			    	int cnt13 = 0;
			    	bool loop13Done = false;
			    	while (!loop13Done) 
			    	{
			    	    int alt13 = 4;
			    	    // Only WHITESPACE, NEWLINE and EXCLAMATION continue the loop; comments
			    	    // found here also go to lastItem when it is set.
			    	    switch ( input.LA(1) ) 
			    	    {
			    	    case WHITESPACE:
			    	    	{
			    	        alt13 = 1;
			    	        }
			    	        break;
			    	    case NEWLINE:
			    	    	{
			    	        alt13 = 2;
			    	        }
			    	        break;
			    	    case EXCLAMATION:
			    	    	{
			    	        alt13 = 3;
			    	        }
			    	        break;
			    	    }
			    	
			    	    switch (alt13) 
			    		{
			    			case 1 :
			    				{
			    				Match(input,WHITESPACE,FOLLOW_WHITESPACE_in_wsNoExplanation2576); if (state.failed) return ;
			    				}
			    			    break;
			    			case 2 :
			    				{
			    				Match(input,NEWLINE,FOLLOW_NEWLINE_in_wsNoExplanation2580); if (state.failed) return ;
			    				}
			    			    break;
			    			case 3 :
			    				{
			    				PushFollow(FOLLOW_comment_in_wsNoExplanation2584);
			    				commentResult = comment();
			    				state._fsp--;
			    				    
			    				if (state.failed) return ;
			    				
			    				if ( state.backtracking == 0 )  
			    				{
			    				    	    if(lastItem!=null){
			    				    	        lastItem.AddComment(commentResult);
			    				    	    }
			    				}
			    				}
			    			    break;
			    	
			    	    	default:
			    	    	    if (cnt13 >= 1)
			    	    	    {
			    	    	        loop13Done = true;
			    	    	        break;
			    	    	    }
			    	    	    if (state.backtracking > 0) {state.failed = true; return ;}
			    	    	    EarlyExitException eee =
			    	    	        new EarlyExitException(13, input);
			    	    	    throw eee;
			    	    }
			    	    cnt13++;
			    	}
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
/// Walks the header in this order: optional ws, TRANSFER keyword, ws, a name, optional ws,
/// semicolon, optional wertebereichdef, optional ws, MODEL keyword, ws and the model name, which it
/// returns. For "TRANSFER X; MODEL Roads" it returns "Roads", and tokens after the name are left
/// unread.
/// </summary>
public string detectModelName()
		{   
		    string result = null;
		
			string lName = null;
		    	try 
			{
			    	    // (ws )? k_TRANSFER ws name ( ws )? SEMICOLON (wertebereichdef )? ( ws )? k_MODEL ws (lName= name )
			    	    int alt14 = 2;
			    	    int LA14_0 = input.LA(1);
			    	    
			    	    // Optional ws is entered only when the next token can start it:
			    	    // EXCLAMATION, SLASH, or a type in NEWLINE..WHITESPACE. The same test
			    	    // guards the other optional ws steps.
			    	    if ( LA14_0 == EXCLAMATION || LA14_0 == SLASH || (LA14_0 >= NEWLINE && LA14_0 <= WHITESPACE) )
			    	    {
			    	        alt14 = 1;
			    	    }
			    	    switch (alt14) 
			    	    {
			    	        case 1 :
			    	            {
			    	            PushFollow(FOLLOW_ws_in_detectModelName2606);
			    	            ws();
			    	            	state._fsp--;
			    	            	
			    	            if (state.failed) return result;
			    	            }
			    	            break;
			    	    }
			    	    
			    	    {
			    	    PushFollow(FOLLOW_k_TRANSFER_in_detectModelName2609);
			    	    k_TRANSFER();
			    	    	state._fsp--;
			    	    	
			    	    if (state.failed) return result;
			    	    }
			    	    
			    	    {
			    	    PushFollow(FOLLOW_ws_in_detectModelName2611);
			    	    ws();
			    	    	state._fsp--;
			    	    	
			    	    if (state.failed) return result;
			    	    }
			    	    
			    	    {
			    	    PushFollow(FOLLOW_name_in_detectModelName2613);
			    	    // The transfer name is parsed only to move past it; its value is
			    	    // discarded.
			    	    name();
			    	    	state._fsp--;
			    	    	
			    	    if (state.failed) return result;
			    	    }
			    	    
			    	    int alt15 = 2;
			    	    int LA15_0 = input.LA(1);
			    	    
			    	    if ( LA15_0 == EXCLAMATION || LA15_0 == SLASH || (LA15_0 >= NEWLINE && LA15_0 <= WHITESPACE) )
			    	    {
			    	        alt15 = 1;
			    	    }
			    	    switch (alt15) 
			    	    {
			    	        case 1 :
			    	            {
			    	            PushFollow(FOLLOW_ws_in_detectModelName2615);
			    	            ws();
			    	            	state._fsp--;
			    	            	
			    	            if (state.failed) return result;
			    	            }
			    	            break;
			    	    }
			    	    
			    	    Match(input,SEMICOLON,FOLLOW_SEMICOLON_in_detectModelName2618); if (state.failed) return result;
			    	    
			    	    int alt16 = 2;
			    	    // dfa16.Predict returns 1 when wertebereichdef is present; any other value
			    	    // skips it.
			    	    alt16 = dfa16.Predict(input);
			    	    switch (alt16) 
			    	    {
			    	        case 1 :
			    	            {
			    	            PushFollow(FOLLOW_wertebereichdef_in_detectModelName2626);
			    	            wertebereichdef();
			    	            	state._fsp--;
			    	            	
			    	            if (state.failed) return result;
			    	            }
			    	            break;
			    	    }
			    	    
			    	    int alt17 = 2;
			    	    int LA17_0 = input.LA(1);
			    	    
			    	    if ( LA17_0 == EXCLAMATION || LA17_0 == SLASH || (LA17_0 >= NEWLINE && LA17_0 <= WHITESPACE) )
			    	    {
			    	        alt17 = 1;
			    	    }
			    	    switch (alt17) 
			    	    {
			    	        case 1 :
			    	            {
			    	            PushFollow(FOLLOW_ws_in_detectModelName2633);
			    	            ws();
			    	            	state._fsp--;
			    	            	
			    	            if (state.failed) return result;
			    	            }
			    	            break;
			    	    }
			    	    
			    	    {
			    	    PushFollow(FOLLOW_k_MODEL_in_detectModelName2636);
			    	    k_MODEL();
			    	    	state._fsp--;
			    	    	
			    	    if (state.failed) return result;
			    	    }
			    	    
			    	    {
			    	    PushFollow(FOLLOW_ws_in_detectModelName2638);
			    	    ws();
			    	    	state._fsp--;
			    	    	
			    	    if (state.failed) return result;
			    	    }
			    	    
			    	    {
			    	    PushFollow(FOLLOW_name_in_detectModelName2642);
			    	    // Only this second name is kept; the ws calls before it may already have
			    	    // passed comment text to lastItem.
			    	    lName = name();
			    	    	state._fsp--;
			    	    	
			    	    if (state.failed) return result;
			    	    }
			    	    
			    	    // The result stays null while backtracking or after an error recovered in
			    	    // the catch below.
			    	    if ( state.backtracking == 0 )  
			    	    {
			    	        result = lName;
			    	    }
			}    	
			catch (RecognitionException re)
			{
			    ReportError(re);
			    Recover(input,re);
			}
		    
		    return result ;
		}
}
}
