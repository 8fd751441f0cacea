/*
 * Desktop control that edits a GenericTextBoxDefinition's Content through a themed text box
 * beneath the inherited title label. InitializeUI applies the length limit and hooks TextChanged,
 * so typing writes straight into Content. UpdateUI, which the base runs on load and on every
 * workflow data change, copies Content back into the box only when the two differ, so the two
 * directions do not loop. The error icon shows the definition's ErrorMessage only while the text
 * box is enabled, and it is rechecked on each update and on each change to Enabled. Theme changes
 * recolor both the control and the text box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AcMapThemeUtilMgd;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
    public class TitleTextBoxDesktop : TitleTextControlDesktop, IThemeChange
    {
        [Obsolete("This constructor is only for the designer.", true)]
        public TitleTextBoxDesktop()
        {
            InitializeComponent();
        }

        public TitleTextBoxDesktop(GenericTextInputDefinition definition)
            : base(definition)
        {
            InitializeComponent();
            // Rechecks the error icon, because HandleError hides it while the box is disabled.
            EnabledChanged += new EventHandler(TitleTextBox_EnabledChanged);
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            DefinitionTyped<GenericTextBoxDefinition>().Content = textBox.Text;
        }

        void TitleTextBox_EnabledChanged(object sender, EventArgs e)
        {
            HandleError();
        }

        protected override void InitializeUI()
        {
            base.InitializeUI();

            GenericTextBoxDefinition definition = DefinitionTyped<GenericTextBoxDefinition>();
            // A limit of zero or less leaves the text box's own MaxLength untouched.
            if ((definition.ContentMaxlength > 0) && (textBox.MaxLength != definition.ContentMaxlength))
                textBox.MaxLength = definition.ContentMaxlength;

            textBox.TextChanged += new EventHandler(textBox_TextChanged);
        }

        protected override void UpdateUI()
        {
            GenericTextBoxDefinition definition = DefinitionTyped<GenericTextBoxDefinition>();
            // Writing only when the text differs keeps this update from feeding back through
            // textBox_TextChanged into Content.
            if (textBox.Text != definition.Content)
                textBox.Text = definition.Content;
            HandleError();
        }

        void HandleError()
        {
            if (!String.IsNullOrEmpty(Definition.ErrorMessage) && textBox.Enabled)
            {
                errorProvider.SetError(textBox, Definition.ErrorMessage);
                return;
            }
            errorProvider.Clear();
        }

        protected override void RefreshForTheme()
        {
            base.RefreshForTheme();
            UpdateTheme();
        }

        private void UpdateTheme()
        {
            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;
            // The text box gets its theme colors separately from the control's own BackColor and
            // ForeColor.
            textBox.SetThemeColor();
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitleTextBoxDesktop));
            textBox = new AcMapThemedTextBox();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            SuspendLayout();
            // 
            // textBox
            // 
            resources.ApplyResources(textBox, "textBox");
            textBox.Name = "textBox";
            // 
            // TitleTextBox
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(textBox);
            Name = "TitleTextBoxDesktop";
            Controls.SetChildIndex(labelTextTitle, 0);
            Controls.SetChildIndex(textBox, 0);
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        AcMapThemedTextBox textBox;
    }
}
