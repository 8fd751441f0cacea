/*
 * Lets the user pick a feature on the map and writes the FID of the picked feature's attribute
 * feature into a named attribute of the feature shown in a dialog. It then opens the dialog of the
 * picked feature. The settings object bundles the dialog, the target feature class, the attribute
 * name, the allowed class names and the ChooseFeatureController, which performs the map pick.
 * Unless the method returns early, the original dialog is refreshed and re-activated afterwards.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.Controllers {
    public sealed class ChooseAndAssignFeatureCommand : ICommand {
        #region ICommand Members

        /// <summary>
        /// The command is always executable, and the empty accessors mean subscribers to
        /// CanExecuteChanged are never notified.
        /// </summary>
        public bool CanExecute(object parameter) {
            return true;
        }

        public event EventHandler CanExecuteChanged {
            add { }
            remove { }
        }

        void ICommand.Execute(object parameter) {
            // A parameter of another type throws InvalidCastException. A null parameter passes the
            // cast and is rejected by Execute.
            Execute((ChooseAndAssignFeatureSettings)parameter);
        }

        #endregion
        public void Execute(ChooseAndAssignFeatureSettings chooseAndAssignFeatureSettings) {
            if (chooseAndAssignFeatureSettings == null) {
                throw new ArgumentNullException("chooseAndAssignFeatureSettings");
            }

            Dialog editLinearObjektDialog = chooseAndAssignFeatureSettings.Dialog;
            FeatureClass toUpdateObjectFeatureClass = chooseAndAssignFeatureSettings.ToUpdateFeature.FeatureClass;
            // A blank title in the settings is replaced by a fixed placeholder.
            string chooseFeatureTitle = chooseAndAssignFeatureSettings.HasDialogTitle() ? chooseAndAssignFeatureSettings.DialogTitle : "DialogTitle missing";
            bool onlyPoints = chooseAndAssignFeatureSettings.OnlyPoints;
            // FID feature classes are always included in the pick here, so a point-only pick also
            // accepts them.
            ChooseFeatureResult chooseAssetResult = chooseAndAssignFeatureSettings.ChooseFeatureController.ChooseAllowedFeature(editLinearObjektDialog.ApplicationObject, chooseFeatureTitle, onlyPoints,
                                                                                                             true,
                                                                                                             chooseAndAssignFeatureSettings.AllowedFeatureClassNames);
            if (chooseAssetResult.HasUserCancelled && chooseAssetResult.HasChosenUtilityFeatures) {
                return;
            }

            // Only the first chosen utility feature is used. After a cancel, an invalid choice or
            // an FID-class pick the list is empty, so nothing is written and the dialog is only
            // refreshed.
            UtilityFeature utilityFeature = chooseAssetResult.ChosenUtilityFeatures.FirstOrDefault();
            if (utilityFeature != null) {
                // The target is re-read by the FID of the dialog's current record. ToUpdateFeature
                // supplies only the feature class.
                Feature toUpdateLinearFeature = toUpdateObjectFeatureClass.GetFeature(editLinearObjektDialog.Record.Fid());

                if (toUpdateLinearFeature != null && utilityFeature.AttrFeature != null) {
                    // The attribute feature's FID is stored as a long, and UpdateFeature then
                    // persists the change; the ref argument lets that call replace the local
                    // reference.
                    toUpdateLinearFeature.TrySetAttributeValue<long>(chooseAndAssignFeatureSettings.ToUpdateAttributeName, utilityFeature.AttrFeature.FID);
                    toUpdateObjectFeatureClass.UpdateFeature(ref toUpdateLinearFeature);

                    editLinearObjektDialog.Document.OpenDialogAndActivateFirst(new[] { utilityFeature.AttrFeature.FID });
                }
            }

            // The refresh makes the dialog show the newly assigned attribute value.
            editLinearObjektDialog.Refresh();
            editLinearObjektDialog.Activate();
        }
    }

    /// <summary>
    /// Immutable inputs for one run of ChooseAndAssignFeatureCommand, plus a settable controller,
    /// title and point-only flag.
    /// </summary>
    public sealed class ChooseAndAssignFeatureSettings {
        private readonly Dialog dialog;
        private readonly Feature toUpdateFeature;
        private readonly System.Collections.Generic.List<string> allowedFeatureClassNames = new System.Collections.Generic.List<string>();
        private readonly string toUpdateAttributeName;

        public ChooseAndAssignFeatureSettings(Dialog dialog,
                                               Feature toUpdateFeature,
                                               System.Collections.Generic.IEnumerable<string> allowedFeatureClassNames,
                                               string toUpdateAttributeName,
                                               ChooseFeatureController chooseFeatureController,
                                               bool onlyPoints) {
            if (dialog == null) {
                throw new ArgumentNullException("dialog");
            }

            if (toUpdateFeature == null) {
                throw new ArgumentNullException("toUpdateFeature");
            }

            if (chooseFeatureController == null) {
                throw new ArgumentNullException("chooseFeatureController");
            }

            if (string.IsNullOrWhiteSpace(toUpdateAttributeName)) {
                // A whitespace-only name is rejected as well, with ArgumentNullException.
                throw new ArgumentNullException("toUpdateAttributeName");
            }

            this.dialog = dialog;
            this.toUpdateFeature = toUpdateFeature;
            this.toUpdateAttributeName = toUpdateAttributeName;

            // The names are copied into a private list, so later changes to the caller's sequence
            // have no effect. A null sequence makes List.AddRange throw.
            this.allowedFeatureClassNames.AddRange(allowedFeatureClassNames);
            ChooseFeatureController = chooseFeatureController;
            // This must run after the dialog and the class names are set, because the default
            // title reads both.
            DialogTitle = GetDefaultCreateDialogTitle();
            OnlyPoints = onlyPoints;
        }

        public Dialog Dialog {
            get { return dialog; }
        }

        public Feature ToUpdateFeature {
            get { return toUpdateFeature; }
        }

        public System.Collections.Generic.IEnumerable<string> AllowedFeatureClassNames {
            get { return allowedFeatureClassNames; }
        }

        public string ToUpdateAttributeName {
            get { return toUpdateAttributeName; }
        }

        public ChooseFeatureController ChooseFeatureController {
            get; set;
        }

        public string DialogTitle {
            get; set;
        }

        public bool OnlyPoints {
            get; set;
        }

        public bool HasDialogTitle() {
            return string.IsNullOrWhiteSpace(DialogTitle) == false;
        }

        /// <summary>
        /// With the captions "Pipe" and "Valve", the join gives "Pipe, Valve", which is inserted
        /// into the ChooseFeatureTitle resource. An empty list inserts "??".
        /// </summary>
        private string GetDefaultCreateDialogTitle() {
            var featureClassCaptionNames = "??";

            if (AllowedFeatureClassNames != null && AllowedFeatureClassNames.Count() > 0) {
                featureClassCaptionNames = String.Join(", ", FeatureClassHelpers.GetFeatureClassCaptions(AllowedFeatureClassNames, Dialog.Connection).ToList());
            }

            return String.Format(Resources.ChooseFeatureTitle, featureClassCaptionNames);
        }
    }
}
