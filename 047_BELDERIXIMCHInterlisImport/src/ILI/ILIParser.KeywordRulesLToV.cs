/*
 * Recognizes fixed uppercase keywords by matching them letter by letter. The token stream carries
 * one CAP_ token per capital letter, so each keyword rule consumes a fixed run of those tokens in
 * spelling order, such as M,O,D,E,L for k_MODEL. Every rule has the same shape: a chain of Match
 * calls, each with its own FOLLOW_ bitset, an early return whenever state.failed is set, and a
 * catch that reports the error and recovers. The rules keep no state of their own. They share the
 * parser's input stream and state object with the other rules of the partial class, so the caller
 * must decide which keyword applies before invoking one.
 */
namespace BELDERIX.IM.CH.InterlisImport.ILI {
using Antlr.Runtime;

public partial class ILIParser : Parser
{
	/// <summary>
	/// Consumes L,I,N,E,A,T,T,R and returns nothing, so a caller learns of failure only through
	/// state.failed or reported errors. It shares its first four letters with k_LINESIZE, so the
	/// choice between the two depends on the fifth token, A versus S.
	/// </summary>
	public void k_LINEATTR()
	{   

		// The try covers only the Match chain. A RecognitionException raised at any letter lands
		// in the catch below, and the method still returns normally.
		try
    	{
    	    {
    	    	// Match consumes the token when the next token type equals CAP_L. When it doesn't
    	    	// and the parser is backtracking, the runtime sets state.failed instead of
    	    	// throwing, which is why each call is followed by a check that exits before the
    	    	// next letter is tried.
    	    	Match(input,CAP_L,FOLLOW_CAP_L_in_k_LINEATTR1137); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_LINEATTR1139); if (state.failed) return ;
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_LINEATTR1141); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_LINEATTR1143); if (state.failed) return ;
    	    	Match(input,CAP_A,FOLLOW_CAP_A_in_k_LINEATTR1145); if (state.failed) return ;
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_LINEATTR1147); if (state.failed) return ;
    	    	// The doubled T needs two separate Match calls, each with its own follow set; with
    	    	// only one call, the second T would stay in the stream and the R below would fail.
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_LINEATTR1149); if (state.failed) return ;
    	    	Match(input,CAP_R,FOLLOW_CAP_R_in_k_LINEATTR1151); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		// ReportError passes the exception to the parser's error reporting. Recover then
    		// discards tokens until one in the computed follow set appears, so parsing resumes
    		// after the bad keyword instead of stopping.
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	public void k_LINESIZE()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_L,FOLLOW_CAP_L_in_k_LINESIZE1158); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_LINESIZE1160); if (state.failed) return ;
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_LINESIZE1162); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_LINESIZE1164); if (state.failed) return ;
    	    	// Position five is where this rule parts from k_LINEATTR; on L,I,N,E,A the
    	    	// mismatch is detected here, after four tokens were already taken.
    	    	Match(input,CAP_S,FOLLOW_CAP_S_in_k_LINESIZE1166); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_LINESIZE1168); if (state.failed) return ;
    	    	Match(input,CAP_Z,FOLLOW_CAP_Z_in_k_LINESIZE1170); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_LINESIZE1172); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes M,O,D,E,L, five tokens, with the same report-and-recover handling as the other
	/// keyword rules.
	/// </summary>
	public void k_MODEL()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_M,FOLLOW_CAP_M_in_k_MODEL1180); if (state.failed) return ;
    	    	Match(input,CAP_O,FOLLOW_CAP_O_in_k_MODEL1182); if (state.failed) return ;
    	    	Match(input,CAP_D,FOLLOW_CAP_D_in_k_MODEL1184); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_MODEL1186); if (state.failed) return ;
    	    	Match(input,CAP_L,FOLLOW_CAP_L_in_k_MODEL1188); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Shortest rule here, N then O. Because it stops after two letters, on input N,O,T it succeeds
	/// and leaves the T for the caller.
	/// </summary>
	public void k_NO()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_NO1196); if (state.failed) return ;
    	    	Match(input,CAP_O,FOLLOW_CAP_O_in_k_NO1198); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes O,P,T,I,O,N,A,L; O appears at positions one and five and is matched by two
	/// different Match calls.
	/// </summary>
	public void k_OPTIONAL()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_O,FOLLOW_CAP_O_in_k_OPTIONAL1205); if (state.failed) return ;
    	    	Match(input,CAP_P,FOLLOW_CAP_P_in_k_OPTIONAL1207); if (state.failed) return ;
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_OPTIONAL1209); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_OPTIONAL1211); if (state.failed) return ;
    	    	Match(input,CAP_O,FOLLOW_CAP_O_in_k_OPTIONAL1213); if (state.failed) return ;
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_OPTIONAL1215); if (state.failed) return ;
    	    	Match(input,CAP_A,FOLLOW_CAP_A_in_k_OPTIONAL1217); if (state.failed) return ;
    	    	Match(input,CAP_L,FOLLOW_CAP_L_in_k_OPTIONAL1219); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes O,V,E,R,L,A,P,S. It starts with O like k_OPTIONAL, and the two differ at the second
	/// token, V versus P.
	/// </summary>
	public void k_OVERLAPS()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_O,FOLLOW_CAP_O_in_k_OVERLAPS1226); if (state.failed) return ;
    	    	Match(input,CAP_V,FOLLOW_CAP_V_in_k_OVERLAPS1228); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_OVERLAPS1230); if (state.failed) return ;
    	    	Match(input,CAP_R,FOLLOW_CAP_R_in_k_OVERLAPS1232); if (state.failed) return ;
    	    	Match(input,CAP_L,FOLLOW_CAP_L_in_k_OVERLAPS1234); if (state.failed) return ;
    	    	Match(input,CAP_A,FOLLOW_CAP_A_in_k_OVERLAPS1236); if (state.failed) return ;
    	    	Match(input,CAP_P,FOLLOW_CAP_P_in_k_OVERLAPS1238); if (state.failed) return ;
    	    	Match(input,CAP_S,FOLLOW_CAP_S_in_k_OVERLAPS1240); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes P,E,R,I,P,H,E,R,Y, nine tokens, the longer of the two P keywords here.
	/// </summary>
	public void k_PERIPHERY()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_P,FOLLOW_CAP_P_in_k_PERIPHERY1247); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_PERIPHERY1249); if (state.failed) return ;
    	    	Match(input,CAP_R,FOLLOW_CAP_R_in_k_PERIPHERY1251); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_PERIPHERY1253); if (state.failed) return ;
    	    	Match(input,CAP_P,FOLLOW_CAP_P_in_k_PERIPHERY1255); if (state.failed) return ;
    	    	Match(input,CAP_H,FOLLOW_CAP_H_in_k_PERIPHERY1257); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_PERIPHERY1259); if (state.failed) return ;
    	    	Match(input,CAP_R,FOLLOW_CAP_R_in_k_PERIPHERY1261); if (state.failed) return ;
    	    	Match(input,CAP_Y,FOLLOW_CAP_Y_in_k_PERIPHERY1263); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes P,O,L,Y,L,I,N,E; it differs from k_PERIPHERY at the second token, O versus E.
	/// </summary>
	public void k_POLYLINE()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_P,FOLLOW_CAP_P_in_k_POLYLINE1270); if (state.failed) return ;
    	    	Match(input,CAP_O,FOLLOW_CAP_O_in_k_POLYLINE1272); if (state.failed) return ;
    	    	Match(input,CAP_L,FOLLOW_CAP_L_in_k_POLYLINE1274); if (state.failed) return ;
    	    	Match(input,CAP_Y,FOLLOW_CAP_Y_in_k_POLYLINE1276); if (state.failed) return ;
    	    	Match(input,CAP_L,FOLLOW_CAP_L_in_k_POLYLINE1278); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_POLYLINE1280); if (state.failed) return ;
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_POLYLINE1282); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_POLYLINE1284); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes R,A,D,I,A,N,S, seven tokens with A at positions two and five.
	/// </summary>
	public void k_RADIANS()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_R,FOLLOW_CAP_R_in_k_RADIANS1291); if (state.failed) return ;
    	    	Match(input,CAP_A,FOLLOW_CAP_A_in_k_RADIANS1293); if (state.failed) return ;
    	    	Match(input,CAP_D,FOLLOW_CAP_D_in_k_RADIANS1295); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_RADIANS1297); if (state.failed) return ;
    	    	Match(input,CAP_A,FOLLOW_CAP_A_in_k_RADIANS1299); if (state.failed) return ;
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_RADIANS1301); if (state.failed) return ;
    	    	Match(input,CAP_S,FOLLOW_CAP_S_in_k_RADIANS1303); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes S,T,R,A,I,G,H,T,S, nine tokens; S and T each occur twice and are matched by
	/// separate calls.
	/// </summary>
	public void k_STRAIGHTS()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_S,FOLLOW_CAP_S_in_k_STRAIGHTS1310); if (state.failed) return ;
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_STRAIGHTS1312); if (state.failed) return ;
    	    	Match(input,CAP_R,FOLLOW_CAP_R_in_k_STRAIGHTS1314); if (state.failed) return ;
    	    	Match(input,CAP_A,FOLLOW_CAP_A_in_k_STRAIGHTS1316); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_STRAIGHTS1318); if (state.failed) return ;
    	    	Match(input,CAP_G,FOLLOW_CAP_G_in_k_STRAIGHTS1320); if (state.failed) return ;
    	    	Match(input,CAP_H,FOLLOW_CAP_H_in_k_STRAIGHTS1322); if (state.failed) return ;
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_STRAIGHTS1324); if (state.failed) return ;
    	    	Match(input,CAP_S,FOLLOW_CAP_S_in_k_STRAIGHTS1326); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes S,U,R,F,A,C,E; it shares only the leading S with k_STRAIGHTS, so the second token
	/// decides between them.
	/// </summary>
	public void k_SURFACE()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_S,FOLLOW_CAP_S_in_k_SURFACE1333); if (state.failed) return ;
    	    	Match(input,CAP_U,FOLLOW_CAP_U_in_k_SURFACE1335); if (state.failed) return ;
    	    	Match(input,CAP_R,FOLLOW_CAP_R_in_k_SURFACE1337); if (state.failed) return ;
    	    	Match(input,CAP_F,FOLLOW_CAP_F_in_k_SURFACE1339); if (state.failed) return ;
    	    	Match(input,CAP_A,FOLLOW_CAP_A_in_k_SURFACE1341); if (state.failed) return ;
    	    	Match(input,CAP_C,FOLLOW_CAP_C_in_k_SURFACE1343); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_SURFACE1345); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes T,A,B,L,E. Six keywords here start with T (TABLE, TEXT, TID, TIDSIZE, TOPIC,
	/// TRANSFER), so a caller needs at least the second token to tell them apart, and the fourth
	/// for TID versus TIDSIZE.
	/// </summary>
	public void k_TABLE()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_TABLE1353); if (state.failed) return ;
    	    	Match(input,CAP_A,FOLLOW_CAP_A_in_k_TABLE1355); if (state.failed) return ;
    	    	Match(input,CAP_B,FOLLOW_CAP_B_in_k_TABLE1357); if (state.failed) return ;
    	    	Match(input,CAP_L,FOLLOW_CAP_L_in_k_TABLE1359); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_TABLE1361); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes T,E,X,T, a four-token keyword with T at both ends.
	/// </summary>
	public void k_TEXT()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_TEXT1369); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_TEXT1371); if (state.failed) return ;
    	    	Match(input,CAP_X,FOLLOW_CAP_X_in_k_TEXT1373); if (state.failed) return ;
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_TEXT1375); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes only T,I,D and returns without looking further. On input T,I,D,S,I,Z,E it succeeds
	/// and leaves S,I,Z,E unconsumed, so a caller that means k_TIDSIZE must choose it before
	/// calling either rule.
	/// </summary>
	public void k_TID()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_TID1383); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_TID1385); if (state.failed) return ;
    	    	Match(input,CAP_D,FOLLOW_CAP_D_in_k_TID1387); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes T,I,D,S,I,Z,E. Its first three Match calls repeat those of k_TID, so on T,I,D
	/// followed by anything but S it fails at the fourth token with three tokens already consumed.
	/// </summary>
	public void k_TIDSIZE()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_TIDSIZE1394); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_TIDSIZE1396); if (state.failed) return ;
    	    	Match(input,CAP_D,FOLLOW_CAP_D_in_k_TIDSIZE1398); if (state.failed) return ;
    	    	Match(input,CAP_S,FOLLOW_CAP_S_in_k_TIDSIZE1400); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_TIDSIZE1402); if (state.failed) return ;
    	    	Match(input,CAP_Z,FOLLOW_CAP_Z_in_k_TIDSIZE1404); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_TIDSIZE1406); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes T,O,P,I,C, five tokens; it differs from the other T keywords at the second token,
	/// O.
	/// </summary>
	public void k_TOPIC()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_TOPIC1414); if (state.failed) return ;
    	    	Match(input,CAP_O,FOLLOW_CAP_O_in_k_TOPIC1416); if (state.failed) return ;
    	    	Match(input,CAP_P,FOLLOW_CAP_P_in_k_TOPIC1418); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_TOPIC1420); if (state.failed) return ;
    	    	Match(input,CAP_C,FOLLOW_CAP_C_in_k_TOPIC1422); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes T,R,A,N,S,F,E,R, eight tokens with R in second and last position.
	/// </summary>
	public void k_TRANSFER()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_TRANSFER1429); if (state.failed) return ;
    	    	Match(input,CAP_R,FOLLOW_CAP_R_in_k_TRANSFER1431); if (state.failed) return ;
    	    	Match(input,CAP_A,FOLLOW_CAP_A_in_k_TRANSFER1433); if (state.failed) return ;
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_TRANSFER1435); if (state.failed) return ;
    	    	Match(input,CAP_S,FOLLOW_CAP_S_in_k_TRANSFER1437); if (state.failed) return ;
    	    	Match(input,CAP_F,FOLLOW_CAP_F_in_k_TRANSFER1439); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_TRANSFER1441); if (state.failed) return ;
    	    	Match(input,CAP_R,FOLLOW_CAP_R_in_k_TRANSFER1443); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes U,N,D,E,F,I,N,E,D, nine tokens in which N, E and D each appear twice.
	/// </summary>
	public void k_UNDEFINED()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_U,FOLLOW_CAP_U_in_k_UNDEFINED1450); if (state.failed) return ;
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_UNDEFINED1452); if (state.failed) return ;
    	    	Match(input,CAP_D,FOLLOW_CAP_D_in_k_UNDEFINED1454); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_UNDEFINED1456); if (state.failed) return ;
    	    	Match(input,CAP_F,FOLLOW_CAP_F_in_k_UNDEFINED1458); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_UNDEFINED1460); if (state.failed) return ;
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_UNDEFINED1462); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_UNDEFINED1464); if (state.failed) return ;
    	    	Match(input,CAP_D,FOLLOW_CAP_D_in_k_UNDEFINED1466); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes V,A,L,I,G,N,M,E,N,T. At ten tokens it ties with k_VERTEXINFO as the longest keyword
	/// here.
	/// </summary>
	public void k_VALIGNMENT()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_V,FOLLOW_CAP_V_in_k_VALIGNMENT1473); if (state.failed) return ;
    	    	Match(input,CAP_A,FOLLOW_CAP_A_in_k_VALIGNMENT1475); if (state.failed) return ;
    	    	Match(input,CAP_L,FOLLOW_CAP_L_in_k_VALIGNMENT1477); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_VALIGNMENT1479); if (state.failed) return ;
    	    	Match(input,CAP_G,FOLLOW_CAP_G_in_k_VALIGNMENT1481); if (state.failed) return ;
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_VALIGNMENT1483); if (state.failed) return ;
    	    	Match(input,CAP_M,FOLLOW_CAP_M_in_k_VALIGNMENT1485); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_VALIGNMENT1487); if (state.failed) return ;
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_VALIGNMENT1489); if (state.failed) return ;
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_VALIGNMENT1491); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes V,E,R,T,E,X. Like k_TID, it stops after its last letter, so on input
	/// V,E,R,T,E,X,I,N,F,O it succeeds and leaves I,N,F,O in the stream.
	/// </summary>
	public void k_VERTEX()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_V,FOLLOW_CAP_V_in_k_VERTEX1498); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_VERTEX1500); if (state.failed) return ;
    	    	Match(input,CAP_R,FOLLOW_CAP_R_in_k_VERTEX1502); if (state.failed) return ;
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_VERTEX1504); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_VERTEX1506); if (state.failed) return ;
    	    	// This is the rule's last letter and no check follows, so a successful return says
    	    	// nothing about the next token.
    	    	Match(input,CAP_X,FOLLOW_CAP_X_in_k_VERTEX1508); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes V,E,R,T,E,X,I,N,F,O. Its first six Match calls are the whole of k_VERTEX, so the
	/// two rules can only be told apart at the seventh token.
	/// </summary>
	public void k_VERTEXINFO()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_V,FOLLOW_CAP_V_in_k_VERTEXINFO1515); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_VERTEXINFO1517); if (state.failed) return ;
    	    	Match(input,CAP_R,FOLLOW_CAP_R_in_k_VERTEXINFO1519); if (state.failed) return ;
    	    	Match(input,CAP_T,FOLLOW_CAP_T_in_k_VERTEXINFO1521); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_VERTEXINFO1523); if (state.failed) return ;
    	    	Match(input,CAP_X,FOLLOW_CAP_X_in_k_VERTEXINFO1525); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_VERTEXINFO1527); if (state.failed) return ;
    	    	Match(input,CAP_N,FOLLOW_CAP_N_in_k_VERTEXINFO1529); if (state.failed) return ;
    	    	Match(input,CAP_F,FOLLOW_CAP_F_in_k_VERTEXINFO1531); if (state.failed) return ;
    	    	Match(input,CAP_O,FOLLOW_CAP_O_in_k_VERTEXINFO1533); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
	/// <summary>
	/// Consumes V,I,E,W. Among the V keywords it differs from k_VALIGNMENT (A) and from k_VERTEX
	/// and k_VERTEXINFO (E) at the second token, I.
	/// </summary>
	public void k_VIEW()
	{   

		try
    	{
    	    {
    	    	Match(input,CAP_V,FOLLOW_CAP_V_in_k_VIEW1541); if (state.failed) return ;
    	    	Match(input,CAP_I,FOLLOW_CAP_I_in_k_VIEW1543); if (state.failed) return ;
    	    	Match(input,CAP_E,FOLLOW_CAP_E_in_k_VIEW1545); if (state.failed) return ;
    	    	Match(input,CAP_W,FOLLOW_CAP_W_in_k_VIEW1547); if (state.failed) return ;

    	    }

    	}
		catch (RecognitionException re) 
    	{
    		ReportError(re);
    		Recover(input,re);
    	}
    	finally 
    	{
        }
        return ;
    }
}
}
