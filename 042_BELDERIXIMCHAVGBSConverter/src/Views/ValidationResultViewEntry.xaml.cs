using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using BELDERIX.IM.CH.AVGBS.Converter.Logging;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views {
    /// <summary>
    /// Interaction logic for ValidationResultViewEntry.xaml
    /// </summary>
    public partial class ValidationResultViewEntry : UserControl {

        /// <summary>
        /// Gets or sets the resource name of the image that depicts the message state.
        /// </summary>
        public string CheckImage { get; set; } = ValidateStateIcon.GetDefaultIconName();


        /// <summary>
        /// Gets or sets the state of the check.
        /// </summary>
        public string CheckState { get; set; } = string.Empty;


        /// <summary>
        /// Gets or sets the check message.
        /// </summary>
        public string CheckMessage { get; set; } = string.Empty;

        /// <summary>
        /// All properties are set before InitializeComponent because they raise no change
        /// notification; the bindings read their values once when the component is built.
        /// </summary>
        public ValidationResultViewEntry(CheckResultEntry checkResultEntry) {
            CheckState = checkResultEntry.CheckLevel.GetDescription();
            CheckMessage = checkResultEntry.CheckMessage;
            SetCheckImage(checkResultEntry.CheckLevel);
            // The control is its own data context, so the XAML binds directly to CheckImage,
            // CheckState and CheckMessage.
            this.DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// Set the check image according to the check level value of the message.
        /// </summary>
        /// <param name="level">The check level of the message.</param>
        private void SetCheckImage(CheckLevel level) {
            // Any level other than Error, Warning or Success falls back to the default icon, which
            // is also the property's initial value.
            switch(level) {
                case CheckLevel.Error:
                    CheckImage = ValidateStateIcon.GetIconName(false);
                    break;
                case CheckLevel.Warning:
                    CheckImage = ValidateStateIcon.GetWarningIconName();
                    break;
                case CheckLevel.Success:
                    CheckImage = ValidateStateIcon.GetSuccessIconName();
                    break;
                default:
                    CheckImage = ValidateStateIcon.GetDefaultIconName();
                    break;

            }
        }
    }
}
