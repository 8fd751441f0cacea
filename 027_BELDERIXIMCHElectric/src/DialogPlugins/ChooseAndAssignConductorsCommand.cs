/*
 * Lets the user pick features in a chooser and links each chosen conductor to a feature by writing
 * that feature's FID into the conductor's FID_CIRCUIT attribute. Picked utility features count
 * only when their attribute feature is in EL_CONDUCTOR. If the main pick is a conductor cable
 * segment (EL_CS_CONDUCTOR), its related conductor is added as well. All updates go through the
 * EL_CONDUCTOR feature class, and the dialog is then refreshed and re-activated.
 */
using System.Linq;
using System.Windows.Input;

using BELDERIX.IM.API.Controllers;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Utilities;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public sealed class ChooseAndAssignConductorsCommand : ICommand
    {
        /// <summary>
        /// Always returns true, so the command never needs to raise CanExecuteChanged.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        // Automatic conversion
        void ICommand.Execute(object parameter)
        {
            // The cast throws InvalidCastException for a parameter of another type; a null
            // parameter gets through the cast and is rejected by the typed overload.
            this.Execute((ChooseAndAssignFeatureSettings)parameter);
        }

        // Strict typing
        public void Execute(ChooseAndAssignFeatureSettings chooseAndAssignFeatureSettings)
        {
            if (chooseAndAssignFeatureSettings == null)
                throw new System.ArgumentNullException(nameof(chooseAndAssignFeatureSettings));

            Dialog dialog = chooseAndAssignFeatureSettings.Dialog;
            Feature featureToUpdate = chooseAndAssignFeatureSettings.ToUpdateFeature;

            // Falls back to a fixed text so the chooser always has a title.
            string titleToShow = chooseAndAssignFeatureSettings.HasDialogTitle() ? chooseAndAssignFeatureSettings.DialogTitle : "DialogTitle missing";

            // The true argument allows several features to be chosen at once.
            ChooseFeatureResult chosenFeaturesResult = chooseAndAssignFeatureSettings.ChooseFeatureController.ChooseAllowedFeature(
                dialog.ApplicationObject,
                titleToShow,
                false,
                true,               // Enable to choose multiple
                chooseAndAssignFeatureSettings.AllowedFeatureClassNames);

            // On cancel nothing is written and the dialog is neither refreshed nor activated.
            if (chosenFeaturesResult.HasUserCancelled)
            {
                return;
            }

            var chosenFeatures = new System.Collections.Generic.List<Feature>();

            // Every chosen feature is saved through this one class, so the list below must hold
            // only EL_CONDUCTOR features.
            string conductorFeatureClassName = "EL_CONDUCTOR";

            FeatureClass conductorFeatureClass = dialog.Connection.FeatureClasses[conductorFeatureClassName];
            chosenFeatures.AddRange(chosenFeaturesResult.ChosenUtilityFeatures
                                                        .Where(IsConductorUtilityFeature)
                                                        .Select(conductorUtility => { return conductorUtility.AttrFeature; }));

            string chosenFeatureClassName = chosenFeaturesResult?.ChosenFeature?.FeatureClass.Name;
            // The comparison is ordinal and case-sensitive; a null name (no main feature) gives
            // false.
            bool isCableSegmentOfConductor = string.Equals(chosenFeatureClassName, "EL_CS_CONDUCTOR");

            if (isCableSegmentOfConductor)
            {
                // A cable segment is not itself updated; only the conductor it leads to is, if one
                // is found.
                RelatedConductorResult relatedConductorResult = RelatedConductorFinder.FindRelatedConductorFeatureOrDefault(
                                                                                            chosenFeaturesResult.ChosenFeature,
                                                                                            dialog.Connection);
                if (!relatedConductorResult.IsNullRelatedConductor)
                {
                    chosenFeatures.Add(relatedConductorResult.RelatedConductor);
                }
            }

            // Example: when the updated feature has FID 42, every collected conductor gets
            // FID_CIRCUIT 42. A conductor that was both picked and found through a segment is
            // written twice, with the same value.
            foreach (Feature chosenFeature in chosenFeatures)
            {
                Feature featureToSave = chosenFeature;
                featureToSave.Attributes["FID_CIRCUIT"].Value = featureToUpdate.FID;
                conductorFeatureClass.UpdateFeature(ref featureToSave);
            }

            // Refreshing makes the new assignments visible in the dialog.
            dialog.Refresh();
            dialog.Activate();
        }

        /// <summary>
        /// Features without an attribute feature are dropped, because the null-conditional turns
        /// their class name into null.
        /// </summary>
        private static bool IsConductorUtilityFeature(UtilityFeature unknownUtilityFeature) 
            => string.Equals(unknownUtilityFeature.AttrFeature?.FeatureClass.Name, "EL_CONDUCTOR");

        /// <summary>
        /// Subscriptions are discarded, since the result of CanExecute never changes.
        /// </summary>
        public event System.EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

    }
}
