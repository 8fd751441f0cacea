/*
 * Holds the ribbon tab panel's identity and the command names the plug-in registers. It also
 * yields the commands that act on layer settings.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Constants
{
	internal class LayerManagerConstants
	{
		public const string RIBBON_PANEL_ID = "PANEL_ID_LAYMAN";
		public const int RIBBON_PANEL_POSITION = 80;
		public const string RIBBON_PANEL_NAME = "MapLayerManager";

		public const string COMMAND_RIBBONLOAD = "AC_LAYMAN";
		public const string COMMAND_CMDLIST = "AC_FLM_CMDLIST";
		public const string COMMAND_OPENSETTINGS = "AC_FLM_OPENSETTINGS";
		public const string COMMAND_SETALLSETTINGS = "AC_FLM_SETALLSETTINGS";
		public const string COMMAND_SETSELECTABLE = "AC_FLM_SETSELECTABLE";
		public const string COMMAND_SETVISIBLE = "AC_FLM_SETVISIBLE";
		public const string COMMAND_RERVERT = "AC_FLM_RERVERT";

		/// <summary>
		/// Yields five of the seven command names, leaving out COMMAND_RIBBONLOAD and
		/// COMMAND_CMDLIST. The sequence is lazy and is rebuilt on each enumeration.
		/// </summary>
		public static IEnumerable<string> GetAllCommands()
		{
			yield return COMMAND_OPENSETTINGS;
			yield return COMMAND_SETALLSETTINGS;
			yield return COMMAND_SETSELECTABLE;
			yield return COMMAND_SETVISIBLE;
			yield return COMMAND_RERVERT;
		}
	}
}
