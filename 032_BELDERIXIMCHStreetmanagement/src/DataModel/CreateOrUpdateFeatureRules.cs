/*
 * Registers feature rules on the street management classes through the update helper. Help line
 * rules go to the position class and to the listed sign classes, and date and user stamp rules go
 * to each class whose name starts with SM_ and whose features carry the matching attribute.
 * Classes missing from the connection are skipped rather than failing. The rule objects are
 * created once per call and shared by every class they are attached to.
 */
using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Streetmanagement.ObjectRules;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
    /// <summary>
    /// Attaches the feature rules of the street management model: the help line rules to the sign
    /// position and the sign classes, and the date and user stamps to each SM class that has the
    /// attribute the rule writes.
    /// </summary>
    internal static class CreateOrUpdateFeatureRules
    {
        /// <summary>
        /// Sign classes that get the sign help line rule; a name missing from the connection gives
        /// null from the lookup and is filtered out by the Where below.
        /// </summary>
        private static readonly string[] SignFeatureClassNames =
        {
            "SM_RS_FW_HINT_SIGN", "SM_RS_FW_SIGN_POST", "SM_RS_INFO_NOTES", "SM_RS_NUMBER_PANEL", "SM_RS_SIGN", "SM_RS_SIGN_POST", "SM_RS_SUPPLEMENTS", "SM_RS_TOWN_SIGN",
        };

        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            var connection = updateHelper.TBConnection;
            var helpLineRules = new HelpLineFeatureRules();
            // The pattern test also covers a missing class: a null lookup result fails the is
            // check, so no position rule is added.
            if (connection.FeatureClasses["SM_RS_POSITION"] is FeatureClass position)
            {
                updateHelper.AddFeatureRule(helpLineRules.GB_Update_HelpLinesByPosition_AU, position);
            }
            foreach (var sign in SignFeatureClassNames.Select(name => connection.FeatureClasses[name]).Where(fc => fc != null))
            {
                updateHelper.AddFeatureRule(helpLineRules.GB_Update_HelpLineBySign_AU, sign);
            }

            var dateCreation = new DateCreationFeatureRule();
            var dateModification = new DateModificationFeatureRule();
            var userCreation = new UserCreationFeatureRule();
            var userModification = new UserModificationFeatureRule();
            // The prefix test ignores case, so a class named sm_x counts too; ToList takes the
            // matching classes as a snapshot before the loop runs.
            foreach (var featureClass in connection.FeatureClasses.Where(fc => fc.Name.StartsWith("SM_", StringComparison.OrdinalIgnoreCase)).ToList())
            {
                // A new feature, not inserted here, is made only to read the class's attribute
                // set; each stamp rule is checked on its own, so a class with only DATE_CREATION
                // gets just that one rule.
                var attributes = featureClass.CreateFeature().Attributes;
                if (attributes.Contains("DATE_CREATION"))
                {
                    updateHelper.AddFeatureRule(dateCreation.GB_Insert_DateCreation_BI, featureClass);
                }
                if (attributes.Contains("DATE_MODIFICATION"))
                {
                    updateHelper.AddFeatureRule(dateModification.GB_Insert_DateModified_BIBU, featureClass);
                }
                if (attributes.Contains("USER_CREATION"))
                {
                    updateHelper.AddFeatureRule(userCreation.GB_Insert_UserCreation_BI, featureClass);
                }
                if (attributes.Contains("USER_MODIFICATION"))
                {
                    updateHelper.AddFeatureRule(userModification.GB_Insert_UserModification_BIBU, featureClass);
                }
            }
        }
    }
}
