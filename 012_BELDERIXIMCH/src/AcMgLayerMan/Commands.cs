/*
 * Holds the layer-manager command names as constants and enumerates the ones that apply, choose or
 * revert layer settings, so the command list can print them.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.CH.AcMgLayerMan
{
	public static class Commands
	{
        public const string AC_FLM_CMDLIST = "AC_FLM_CMDLIST";
        public const string AC_FLM_OPENSETTINGS = "AC_FLM_OPENSETTINGS";
		public const string AC_FLM_SETALLSETTINGS = "AC_FLM_SETALLSETTINGS";
		public const string AC_FLM_SETSELECTABLE = "AC_FLM_SETSELECTABLE";
		public const string AC_FLM_SETVISIBLE = "AC_FLM_SETVISIBLE";
        public const string AC_FLM_RERVERT = "AC_FLM_RERVERT";

		/// <summary>
		/// Yields five of the six names, leaving out AC_FLM_CMDLIST itself.
		/// </summary>
		public static IEnumerable<string> GetAllCommands()
		{
			yield return AC_FLM_OPENSETTINGS;
			yield return AC_FLM_SETALLSETTINGS;
			yield return AC_FLM_SETSELECTABLE;
            yield return AC_FLM_SETVISIBLE;
            yield return AC_FLM_RERVERT;
        }
    }
}
