// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages.BasePage: one page of
// a wizard; it checks its input before the wizard moves on.
using System.Collections.Generic;
using System.Windows.Controls;

namespace Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages
{
    public class BasePage : UserControl
    {
        public string Title { get; set; }

        public DefaultWizardController Controller { get; set; }

        /// <summary>How the page's frame scrolls it vertically.</summary>
        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; } = ScrollBarVisibility.Auto;

        /// <summary>Whether the page's input lets the wizard move on (no validation errors).</summary>
        public bool IsPageComplete() => Validate(new List<string>(), new List<string>());

        public virtual void InitUI()
        {
        }

        /// <summary>Called when the wizard leaves the page or closes.</summary>
        public virtual void CleanUpUI()
        {
        }

        /// <summary>The errors and warnings of the page's input; no errors lets the wizard move on.</summary>
        public bool Validate(IList<string> validationErrors, IList<string> validationWarnings)
        {
            OnValidateSemanticalErrorsAndWarnings(ref validationErrors, ref validationWarnings);
            return validationErrors.Count == 0;
        }

        protected virtual void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
        }
    }
}
