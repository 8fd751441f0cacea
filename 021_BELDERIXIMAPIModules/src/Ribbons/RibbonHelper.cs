/*
 * Asks the AutoCAD user for a ribbon tab name and builds a ribbon load command that carries that
 * name. AskForRibbonTab accepts only names that are keys of ModulesConstants.RIBBON_TABS.
 * GetAcRibbonLoadCommandWithTab appends a non-empty tab id to the module's load command.
 */
namespace BELDERIX.IM.API.Modules.Ribbons
{
    using Autodesk.AutoCAD.EditorInput;
    using BELDERIX.AC.API.AcUtils;
    using BELDERIX.IM.API.Modules.Constants;
    using BELDERIX.IM.API.Modules.Properties;

    public static class RibbonHelper
    {
        /// <summary>
        /// Dialog "Welcher Modulregisterkarte soll angezeigt werden?" anzeigen.
        /// </summary>
        /// <returns>Statuscode</returns>
        public static (bool, string) AskForRibbonTab()
        {
            PromptStringOptions promptStringOptions = new PromptStringOptions(Resources.AskRibbonTab);
            // With spaces not allowed, pressing space ends the input the same way Enter does, so
            // the answer is always a single word.
            promptStringOptions.AllowSpaces = false;
            PromptResult answer = AcHelper.Editor().GetString(promptStringOptions);

            if (answer.Status == PromptStatus.OK)
            {
                string stringResult = answer.StringResult;

                if (ModulesConstants.RIBBON_TABS.ContainsKey(stringResult))
                {
                    return (true, stringResult);
                }

                // An unknown tab name gives the same (false, empty) result as a cancelled prompt,
                // so callers cannot tell the two apart.
                return (false, string.Empty);
            }

            return (false, string.Empty);
        }

        public static string GetAcRibbonLoadCommandWithTab(string moduleRibbonLoadCommand, string ribbonTabId)
        {
            // Modulregisterkarte
            if (!string.IsNullOrEmpty(ribbonTabId))
            {
                // Example: command "LOADRIB" with tab "Tab1" gives "LOADRIB Tab1"; a null or empty
                // tab id returns the command unchanged.
                return moduleRibbonLoadCommand + " " + ribbonTabId;
            }

            return moduleRibbonLoadCommand;
        }
    }
}
