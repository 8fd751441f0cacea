/*
 * Lists issue kinds; each member carries its text in LRDescription.
 */
using Autodesk.Map.IM.Tools.Localization;

namespace BELDERIX.IM.DORVIVIO.BOXtools.Functions
{
	public enum Issue
	{
		[LRDescription("Benutzer mit abweichenden Einstellungen gefunden")]
		FoundCorruptedDialogDefinitions
    }
}
