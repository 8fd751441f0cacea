// The variable 'variable' is assigned but its value is never used.
#pragma warning disable 219

// Unreachable code detected.
#pragma warning disable 162
// The variable 'VARIABLE' is assigned but its value is never used.
#pragma warning disable 219
// Variable is never assigned to.
#pragma warning disable 168
// Variable is assigned but its value is never used.
#pragma warning disable 414
// ANTLR GENERATED CODE: DO NOT EDIT

#pragma warning disable 168, 219, 414

using System;
using Antlr.Runtime;

namespace  BELDERIX.IM.CH.InterlisImport.ILI {
public partial class ILIParser : Parser
{

#region Constructors

public ILIParser(ITokenStream input)
	: this(input, new RecognizerSharedState())
{
}

public ILIParser(ITokenStream input, RecognizerSharedState state)
	: base(input, state)
{
	InitializeCyclicDFAs();
}

#endregion Constructors

#region Properties

public override string[] TokenNames {
	get { return ILIParser.tokenNames; }
}

public override string GrammarFileName {
	get { return "D:\\Sandbox\\main\\Interlis\\InterlisImport\\ILI\\ILI.g"; }
}

#endregion Properties

#region Methods

public void Item (ILIBase item){
	lastItem = item; 
}

private static byte ParseHexDigit(char c)
{
	switch (c) {
	case '0':
	case '1':
	case '2':
	case '3':
	case '4':
	case '5':
	case '6':
	case '7':
	case '8':
	case '9':
				return (byte)(c - '0');
	case 'A':
	case 'B':
	case 'C':
	case 'D':
	case 'E':
	case 'F':
				return (byte)(c - 'A' + 10);
	case 'a':
	case 'b':
	case 'c':
	case 'd':
	case 'e':
	case 'f':
				return (byte)(c - 'a' + 10);
		}
		throw new System.ArgumentOutOfRangeException("c");
}


#endregion Methods


#region Rules


public void k_ANY()
{
    try 
    {
        		// ILI.g:1584:13: ( A N Y )
        		DebugEnterAlt(1);
        		// ILI.g:1585:13: A N Y
        		{
        		DebugLocation(1585, 13);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_ANY706); if (state.failed) return ;

        		DebugLocation(1585, 15);
        		Match(input,CAP_N,FOLLOW_CAP_N_in_k_ANY708); if (state.failed) return ;

        		DebugLocation(1585, 17);
        		Match(input,CAP_Y,FOLLOW_CAP_Y_in_k_ANY710); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_ARCS()
{
    try 
    {
        		// ILI.g:1587:13: ( A R C S )
        		DebugEnterAlt(1);
        		// ILI.g:1588:13: A R C S
        		{
        		DebugLocation(1588, 13);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_ARCS718); if (state.failed) return ;

        		DebugLocation(1588, 15);
        		Match(input,CAP_R,FOLLOW_CAP_R_in_k_ARCS720); if (state.failed) return ;

        		DebugLocation(1588, 17);
        		Match(input,CAP_C,FOLLOW_CAP_C_in_k_ARCS722); if (state.failed) return ;

        		DebugLocation(1588, 19);
        		Match(input,CAP_S,FOLLOW_CAP_S_in_k_ARCS724); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_AREA()
{
    try 
    {
        		// ILI.g:1590:13: ( A R E A )
        		DebugEnterAlt(1);
        		// ILI.g:1591:13: A R E A
        		{
        		DebugLocation(1591, 13);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_AREA732); if (state.failed) return ;

        		DebugLocation(1591, 15);
        		Match(input,CAP_R,FOLLOW_CAP_R_in_k_AREA734); if (state.failed) return ;

        		DebugLocation(1591, 17);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_AREA736); if (state.failed) return ;

        		DebugLocation(1591, 19);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_AREA738); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_BASE()
{
    try 
    {
        		// ILI.g:1593:13: ( B A S E )
        		DebugEnterAlt(1);
        		// ILI.g:1594:13: B A S E
        		{
        		DebugLocation(1594, 13);
        		Match(input,CAP_B,FOLLOW_CAP_B_in_k_BASE746); if (state.failed) return ;

        		DebugLocation(1594, 15);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_BASE748); if (state.failed) return ;

        		DebugLocation(1594, 17);
        		Match(input,CAP_S,FOLLOW_CAP_S_in_k_BASE750); if (state.failed) return ;

        		DebugLocation(1594, 19);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_BASE752); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_BLANK()
{
    try 
    {
        		// ILI.g:1596:13: ( B L A N K )
        		DebugEnterAlt(1);
        		// ILI.g:1597:13: B L A N K
        		{
        		DebugLocation(1597, 13);
        		Match(input,CAP_B,FOLLOW_CAP_B_in_k_BLANK760); if (state.failed) return ;

        		DebugLocation(1597, 15);
        		Match(input,CAP_L,FOLLOW_CAP_L_in_k_BLANK762); if (state.failed) return ;

        		DebugLocation(1597, 17);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_BLANK764); if (state.failed) return ;

        		DebugLocation(1597, 19);
        		Match(input,CAP_N,FOLLOW_CAP_N_in_k_BLANK766); if (state.failed) return ;

        		DebugLocation(1597, 21);
        		Match(input,CAP_K,FOLLOW_CAP_K_in_k_BLANK768); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_CODE()
{
    try 
    {
        		// ILI.g:1599:13: ( C O D E )
        		DebugEnterAlt(1);
        		// ILI.g:1600:13: C O D E
        		{
        		DebugLocation(1600, 13);
        		Match(input,CAP_C,FOLLOW_CAP_C_in_k_CODE776); if (state.failed) return ;

        		DebugLocation(1600, 15);
        		Match(input,CAP_O,FOLLOW_CAP_O_in_k_CODE778); if (state.failed) return ;

        		DebugLocation(1600, 17);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_CODE780); if (state.failed) return ;

        		DebugLocation(1600, 19);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_CODE782); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_CONTINUE()
{
    try 
    {
        		// ILI.g:1602:13: ( C O N T I N U E )
        		DebugEnterAlt(1);
        		// ILI.g:1603:13: C O N T I N U E
        		{
        		DebugLocation(1603, 13);
        		Match(input,CAP_C,FOLLOW_CAP_C_in_k_CONTINUE789); if (state.failed) return ;

        		DebugLocation(1603, 15);
        		Match(input,CAP_O,FOLLOW_CAP_O_in_k_CONTINUE791); if (state.failed) return ;

        		DebugLocation(1603, 17);
        		Match(input,CAP_N,FOLLOW_CAP_N_in_k_CONTINUE793); if (state.failed) return ;

        		DebugLocation(1603, 19);
        		Match(input,CAP_T,FOLLOW_CAP_T_in_k_CONTINUE795); if (state.failed) return ;

        		DebugLocation(1603, 21);
        		Match(input,CAP_I,FOLLOW_CAP_I_in_k_CONTINUE797); if (state.failed) return ;

        		DebugLocation(1603, 23);
        		Match(input,CAP_N,FOLLOW_CAP_N_in_k_CONTINUE799); if (state.failed) return ;

        		DebugLocation(1603, 25);
        		Match(input,CAP_U,FOLLOW_CAP_U_in_k_CONTINUE801); if (state.failed) return ;

        		DebugLocation(1603, 27);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_CONTINUE803); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_CONTOUR()
{
    try 
    {
        		// ILI.g:1605:13: ( C O N T O U R )
        		DebugEnterAlt(1);
        		// ILI.g:1606:13: C O N T O U R
        		{
        		DebugLocation(1606, 13);
        		Match(input,CAP_C,FOLLOW_CAP_C_in_k_CONTOUR810); if (state.failed) return ;

        		DebugLocation(1606, 15);
        		Match(input,CAP_O,FOLLOW_CAP_O_in_k_CONTOUR812); if (state.failed) return ;

        		DebugLocation(1606, 17);
        		Match(input,CAP_N,FOLLOW_CAP_N_in_k_CONTOUR814); if (state.failed) return ;

        		DebugLocation(1606, 19);
        		Match(input,CAP_T,FOLLOW_CAP_T_in_k_CONTOUR816); if (state.failed) return ;

        		DebugLocation(1606, 21);
        		Match(input,CAP_O,FOLLOW_CAP_O_in_k_CONTOUR818); if (state.failed) return ;

        		DebugLocation(1606, 23);
        		Match(input,CAP_U,FOLLOW_CAP_U_in_k_CONTOUR820); if (state.failed) return ;

        		DebugLocation(1606, 25);
        		Match(input,CAP_R,FOLLOW_CAP_R_in_k_CONTOUR822); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_COORD2()
{
    try 
    {
        		// ILI.g:1609:13: ( C O O R D ( DIG_2 ) )
        		DebugEnterAlt(1);
        		// ILI.g:1610:13: C O O R D ( DIG_2 )
        		{
        		DebugLocation(1610, 13);
        		Match(input,CAP_C,FOLLOW_CAP_C_in_k_COORD2829); if (state.failed) return ;

        		DebugLocation(1610, 15);
        		Match(input,CAP_O,FOLLOW_CAP_O_in_k_COORD2831); if (state.failed) return ;

        		DebugLocation(1610, 17);
        		Match(input,CAP_O,FOLLOW_CAP_O_in_k_COORD2833); if (state.failed) return ;

        		DebugLocation(1610, 19);
        		Match(input,CAP_R,FOLLOW_CAP_R_in_k_COORD2835); if (state.failed) return ;

        		DebugLocation(1610, 21);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_COORD2837); if (state.failed) return ;

        		DebugLocation(1610, 23);
        		Match(input,DIG_2,FOLLOW_DIG_2_in_k_COORD2839); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_COORD3()
{
    try 
    {
        		// ILI.g:1612:13: ( C O O R D ( DIG_3 ) )
        		DebugEnterAlt(1);
        		// ILI.g:1613:13: C O O R D ( DIG_3 )
        		{
        		DebugLocation(1613, 13);
        		Match(input,CAP_C,FOLLOW_CAP_C_in_k_COORD3846); if (state.failed) return ;

        		DebugLocation(1613, 15);
        		Match(input,CAP_O,FOLLOW_CAP_O_in_k_COORD3848); if (state.failed) return ;

        		DebugLocation(1613, 17);
        		Match(input,CAP_O,FOLLOW_CAP_O_in_k_COORD3850); if (state.failed) return ;

        		DebugLocation(1613, 19);
        		Match(input,CAP_R,FOLLOW_CAP_R_in_k_COORD3852); if (state.failed) return ;

        		DebugLocation(1613, 21);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_COORD3854); if (state.failed) return ;

        		DebugLocation(1613, 23);
        		Match(input,DIG_3,FOLLOW_DIG_3_in_k_COORD3856); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_DATE()
{
    try 
    {
        		// ILI.g:1615:13: ( D A T E )
        		DebugEnterAlt(1);
        		// ILI.g:1616:13: D A T E
        		{
        		DebugLocation(1616, 13);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_DATE864); if (state.failed) return ;

        		DebugLocation(1616, 15);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_DATE866); if (state.failed) return ;

        		DebugLocation(1616, 17);
        		Match(input,CAP_T,FOLLOW_CAP_T_in_k_DATE868); if (state.failed) return ;

        		DebugLocation(1616, 19);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_DATE870); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_DEFAULT()
{
    try 
    {
        		// ILI.g:1618:13: ( D E F A U L T )
        		DebugEnterAlt(1);
        		// ILI.g:1619:13: D E F A U L T
        		{
        		DebugLocation(1619, 13);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_DEFAULT877); if (state.failed) return ;

        		DebugLocation(1619, 15);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_DEFAULT879); if (state.failed) return ;

        		DebugLocation(1619, 17);
        		Match(input,CAP_F,FOLLOW_CAP_F_in_k_DEFAULT881); if (state.failed) return ;

        		DebugLocation(1619, 19);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_DEFAULT883); if (state.failed) return ;

        		DebugLocation(1619, 21);
        		Match(input,CAP_U,FOLLOW_CAP_U_in_k_DEFAULT885); if (state.failed) return ;

        		DebugLocation(1619, 23);
        		Match(input,CAP_L,FOLLOW_CAP_L_in_k_DEFAULT887); if (state.failed) return ;

        		DebugLocation(1619, 25);
        		Match(input,CAP_T,FOLLOW_CAP_T_in_k_DEFAULT889); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_DEGREES()
{
    try 
    {
        		// ILI.g:1621:13: ( D E G R E E S )
        		DebugEnterAlt(1);
        		// ILI.g:1622:13: D E G R E E S
        		{
        		DebugLocation(1622, 13);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_DEGREES896); if (state.failed) return ;

        		DebugLocation(1622, 15);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_DEGREES898); if (state.failed) return ;

        		DebugLocation(1622, 17);
        		Match(input,CAP_G,FOLLOW_CAP_G_in_k_DEGREES900); if (state.failed) return ;

        		DebugLocation(1622, 19);
        		Match(input,CAP_R,FOLLOW_CAP_R_in_k_DEGREES902); if (state.failed) return ;

        		DebugLocation(1622, 21);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_DEGREES904); if (state.failed) return ;

        		DebugLocation(1622, 23);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_DEGREES906); if (state.failed) return ;

        		DebugLocation(1622, 25);
        		Match(input,CAP_S,FOLLOW_CAP_S_in_k_DEGREES908); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_DERIVATIVES()
{
    try 
    {
        		// ILI.g:1624:13: ( D E R I V A T I V E S )
        		DebugEnterAlt(1);
        		// ILI.g:1625:13: D E R I V A T I V E S
        		{
        		DebugLocation(1625, 13);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_DERIVATIVES915); if (state.failed) return ;

        		DebugLocation(1625, 15);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_DERIVATIVES917); if (state.failed) return ;

        		DebugLocation(1625, 17);
        		Match(input,CAP_R,FOLLOW_CAP_R_in_k_DERIVATIVES919); if (state.failed) return ;

        		DebugLocation(1625, 19);
        		Match(input,CAP_I,FOLLOW_CAP_I_in_k_DERIVATIVES921); if (state.failed) return ;

        		DebugLocation(1625, 21);
        		Match(input,CAP_V,FOLLOW_CAP_V_in_k_DERIVATIVES923); if (state.failed) return ;

        		DebugLocation(1625, 23);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_DERIVATIVES925); if (state.failed) return ;

        		DebugLocation(1625, 25);
        		Match(input,CAP_T,FOLLOW_CAP_T_in_k_DERIVATIVES927); if (state.failed) return ;

        		DebugLocation(1625, 27);
        		Match(input,CAP_I,FOLLOW_CAP_I_in_k_DERIVATIVES929); if (state.failed) return ;

        		DebugLocation(1625, 29);
        		Match(input,CAP_V,FOLLOW_CAP_V_in_k_DERIVATIVES931); if (state.failed) return ;

        		DebugLocation(1625, 31);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_DERIVATIVES933); if (state.failed) return ;

        		DebugLocation(1625, 33);
        		Match(input,CAP_S,FOLLOW_CAP_S_in_k_DERIVATIVES935); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_DIM1()
{
    try 
    {
        		// ILI.g:1628:13: ( D I M DIG_1 )
        		DebugEnterAlt(1);
        		// ILI.g:1629:13: D I M DIG_1
        		{
        		DebugLocation(1629, 13);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_DIM1943); if (state.failed) return ;

        		DebugLocation(1629, 15);
        		Match(input,CAP_I,FOLLOW_CAP_I_in_k_DIM1945); if (state.failed) return ;

        		DebugLocation(1629, 17);
        		Match(input,CAP_M,FOLLOW_CAP_M_in_k_DIM1947); if (state.failed) return ;

        		DebugLocation(1629, 19);
        		Match(input,DIG_1,FOLLOW_DIG_1_in_k_DIM1949); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_DIM2()
{
    try 
    {
        		// ILI.g:1631:13: ( D I M DIG_2 )
        		DebugEnterAlt(1);
        		// ILI.g:1632:13: D I M DIG_2
        		{
        		DebugLocation(1632, 13);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_DIM2957); if (state.failed) return ;

        		DebugLocation(1632, 15);
        		Match(input,CAP_I,FOLLOW_CAP_I_in_k_DIM2959); if (state.failed) return ;

        		DebugLocation(1632, 17);
        		Match(input,CAP_M,FOLLOW_CAP_M_in_k_DIM2961); if (state.failed) return ;

        		DebugLocation(1632, 19);
        		Match(input,DIG_2,FOLLOW_DIG_2_in_k_DIM2963); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_DOMAIN()
{
    try 
    {
        		// ILI.g:1634:13: ( D O M A I N )
        		DebugEnterAlt(1);
        		// ILI.g:1635:13: D O M A I N
        		{
        		DebugLocation(1635, 13);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_DOMAIN970); if (state.failed) return ;

        		DebugLocation(1635, 15);
        		Match(input,CAP_O,FOLLOW_CAP_O_in_k_DOMAIN972); if (state.failed) return ;

        		DebugLocation(1635, 17);
        		Match(input,CAP_M,FOLLOW_CAP_M_in_k_DOMAIN974); if (state.failed) return ;

        		DebugLocation(1635, 19);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_DOMAIN976); if (state.failed) return ;

        		DebugLocation(1635, 21);
        		Match(input,CAP_I,FOLLOW_CAP_I_in_k_DOMAIN978); if (state.failed) return ;

        		DebugLocation(1635, 23);
        		Match(input,CAP_N,FOLLOW_CAP_N_in_k_DOMAIN980); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_END()
{
    try 
    {
        		// ILI.g:1637:13: ( E N D )
        		DebugEnterAlt(1);
        		// ILI.g:1638:13: E N D
        		{
        		DebugLocation(1638, 13);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_END988); if (state.failed) return ;

        		DebugLocation(1638, 15);
        		Match(input,CAP_N,FOLLOW_CAP_N_in_k_END990); if (state.failed) return ;

        		DebugLocation(1638, 17);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_END992); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_FIX()
{
    try 
    {
        		// ILI.g:1640:13: ( F I X )
        		DebugEnterAlt(1);
        		// ILI.g:1641:13: F I X
        		{
        		DebugLocation(1641, 13);
        		Match(input,CAP_F,FOLLOW_CAP_F_in_k_FIX1000); if (state.failed) return ;

        		DebugLocation(1641, 15);
        		Match(input,CAP_I,FOLLOW_CAP_I_in_k_FIX1002); if (state.failed) return ;

        		DebugLocation(1641, 17);
        		Match(input,CAP_X,FOLLOW_CAP_X_in_k_FIX1004); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_FONT()
{
    try 
    {
        		// ILI.g:1643:13: ( F O N T )
        		DebugEnterAlt(1);
        		// ILI.g:1644:13: F O N T
        		{
        		DebugLocation(1644, 13);
        		Match(input,CAP_F,FOLLOW_CAP_F_in_k_FONT1012); if (state.failed) return ;

        		DebugLocation(1644, 15);
        		Match(input,CAP_O,FOLLOW_CAP_O_in_k_FONT1014); if (state.failed) return ;

        		DebugLocation(1644, 17);
        		Match(input,CAP_N,FOLLOW_CAP_N_in_k_FONT1016); if (state.failed) return ;

        		DebugLocation(1644, 19);
        		Match(input,CAP_T,FOLLOW_CAP_T_in_k_FONT1018); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_FORMAT()
{
    try 
    {
        		// ILI.g:1646:13: ( F O R M A T )
        		DebugEnterAlt(1);
        		// ILI.g:1647:13: F O R M A T
        		{
        		DebugLocation(1647, 13);
        		Match(input,CAP_F,FOLLOW_CAP_F_in_k_FORMAT1025); if (state.failed) return ;

        		DebugLocation(1647, 15);
        		Match(input,CAP_O,FOLLOW_CAP_O_in_k_FORMAT1027); if (state.failed) return ;

        		DebugLocation(1647, 17);
        		Match(input,CAP_R,FOLLOW_CAP_R_in_k_FORMAT1029); if (state.failed) return ;

        		DebugLocation(1647, 19);
        		Match(input,CAP_M,FOLLOW_CAP_M_in_k_FORMAT1031); if (state.failed) return ;

        		DebugLocation(1647, 21);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_FORMAT1033); if (state.failed) return ;

        		DebugLocation(1647, 23);
        		Match(input,CAP_T,FOLLOW_CAP_T_in_k_FORMAT1035); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_FREE()
{
    try 
    {
        		// ILI.g:1649:13: ( F R E E )
        		DebugEnterAlt(1);
        		// ILI.g:1650:13: F R E E
        		{
        		DebugLocation(1650, 13);
        		Match(input,CAP_F,FOLLOW_CAP_F_in_k_FREE1043); if (state.failed) return ;

        		DebugLocation(1650, 15);
        		Match(input,CAP_R,FOLLOW_CAP_R_in_k_FREE1045); if (state.failed) return ;

        		DebugLocation(1650, 17);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_FREE1047); if (state.failed) return ;

        		DebugLocation(1650, 19);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_FREE1049); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_GRADS()
{
    try 
    {
        		// ILI.g:1652:13: ( G R A D S )
        		DebugEnterAlt(1);
        		// ILI.g:1653:13: G R A D S
        		{
        		DebugLocation(1653, 13);
        		Match(input,CAP_G,FOLLOW_CAP_G_in_k_GRADS1057); if (state.failed) return ;

        		DebugLocation(1653, 15);
        		Match(input,CAP_R,FOLLOW_CAP_R_in_k_GRADS1059); if (state.failed) return ;

        		DebugLocation(1653, 17);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_GRADS1061); if (state.failed) return ;

        		DebugLocation(1653, 19);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_GRADS1063); if (state.failed) return ;

        		DebugLocation(1653, 21);
        		Match(input,CAP_S,FOLLOW_CAP_S_in_k_GRADS1065); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_HALIGNMENT()
{
    try 
    {
        		// ILI.g:1655:13: ( H A L I G N M E N T )
        		DebugEnterAlt(1);
        		// ILI.g:1656:13: H A L I G N M E N T
        		{
        		DebugLocation(1656, 13);
        		Match(input,CAP_H,FOLLOW_CAP_H_in_k_HALIGNMENT1072); if (state.failed) return ;

        		DebugLocation(1656, 15);
        		Match(input,CAP_A,FOLLOW_CAP_A_in_k_HALIGNMENT1074); if (state.failed) return ;

        		DebugLocation(1656, 17);
        		Match(input,CAP_L,FOLLOW_CAP_L_in_k_HALIGNMENT1076); if (state.failed) return ;

        		DebugLocation(1656, 19);
        		Match(input,CAP_I,FOLLOW_CAP_I_in_k_HALIGNMENT1078); if (state.failed) return ;

        		DebugLocation(1656, 21);
        		Match(input,CAP_G,FOLLOW_CAP_G_in_k_HALIGNMENT1080); if (state.failed) return ;

        		DebugLocation(1656, 23);
        		Match(input,CAP_N,FOLLOW_CAP_N_in_k_HALIGNMENT1082); if (state.failed) return ;

        		DebugLocation(1656, 25);
        		Match(input,CAP_M,FOLLOW_CAP_M_in_k_HALIGNMENT1084); if (state.failed) return ;

        		DebugLocation(1656, 27);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_HALIGNMENT1086); if (state.failed) return ;

        		DebugLocation(1656, 29);
        		Match(input,CAP_N,FOLLOW_CAP_N_in_k_HALIGNMENT1088); if (state.failed) return ;

        		DebugLocation(1656, 31);
        		Match(input,CAP_T,FOLLOW_CAP_T_in_k_HALIGNMENT1090); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_I16()
{
    try 
    {
        		// ILI.g:1659:13: ( I DIG_1 DIG_6 )
        		DebugEnterAlt(1);
        		// ILI.g:1660:13: I DIG_1 DIG_6
        		{
        		DebugLocation(1660, 13);
        		Match(input,CAP_I,FOLLOW_CAP_I_in_k_I161098); if (state.failed) return ;

        		DebugLocation(1660, 15);
        		Match(input,DIG_1,FOLLOW_DIG_1_in_k_I161100); if (state.failed) return ;

        		DebugLocation(1660, 18);
        		Match(input,DIG_6,FOLLOW_DIG_6_in_k_I161102); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_I32()
{
    try 
    {
        		// ILI.g:1662:13: ( I DIG_3 DIG_2 )
        		DebugEnterAlt(1);
        		// ILI.g:1663:13: I DIG_3 DIG_2
        		{
        		DebugLocation(1663, 13);
        		Match(input,CAP_I,FOLLOW_CAP_I_in_k_I321110); if (state.failed) return ;

        		DebugLocation(1663, 15);
        		Match(input,DIG_3,FOLLOW_DIG_3_in_k_I321112); if (state.failed) return ;

        		DebugLocation(1663, 18);
        		Match(input,DIG_2,FOLLOW_DIG_2_in_k_I321114); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }


public void k_IDENT()
{
    try 
    {
        		// ILI.g:1665:13: ( I D E N T )
        		DebugEnterAlt(1);
        		// ILI.g:1666:13: I D E N T
        		{
        		DebugLocation(1666, 13);
        		Match(input,CAP_I,FOLLOW_CAP_I_in_k_IDENT1122); if (state.failed) return ;

        		DebugLocation(1666, 15);
        		Match(input,CAP_D,FOLLOW_CAP_D_in_k_IDENT1124); if (state.failed) return ;

        		DebugLocation(1666, 17);
        		Match(input,CAP_E,FOLLOW_CAP_E_in_k_IDENT1126); if (state.failed) return ;

        		DebugLocation(1666, 19);
        		Match(input,CAP_N,FOLLOW_CAP_N_in_k_IDENT1128); if (state.failed) return ;

        		DebugLocation(1666, 21);
        		Match(input,CAP_T,FOLLOW_CAP_T_in_k_IDENT1130); if (state.failed) return ;

        		}

        	
        }
        catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
        }
        return ;
    }

#endregion Rules

}
} // namespace  BELDERIX.IM.CH.InterlisImport.ILI 
