using System;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
    /// <summary>
    /// View of an information workflow with an additional third text box
    /// </summary>
    public class InformationControlDesktop3 : InformationControlDesktop
    {
        #region Members
        /// <summary>
        /// Workflow data
        /// </summary>
        private InformationData3 data;

        /// <summary>
        /// Text box 3 error provider
        /// </summary>
        private ErrorProvider textBoxErrorProvider = new ErrorProvider();
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the InformationControlDesktop3 class
        /// </summary>
        /// <param name="data">WorkflowData containing the settings and methods.</param>
        public InformationControlDesktop3(InformationData3 data) : base(data)
        {
            // Runs after the base constructor, so GroupBoxTitle already exists when the third box
            // is added to it.
            InitializeComponent();

            //init. data
            this.data = data;            
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilts the User interface with the data from the model
        /// </summary>
        protected override void InitializeUI()
        {
            // The base refresh runs first, and its HandleError call reaches the override below, so
            // the third error icon is refreshed together with the first.
            base.InitializeUI();

            // title text box 3
            if (data.TitleTextBox3 != null && lblTextBoxTitle3.Text != data.TitleTextBox3)
            {
                // A null title leaves the resource text unchanged.
                lblTextBoxTitle3.Text = data.TitleTextBox3;
            }
            
            // content text box 3
            if (informationTextBox3.Text != data.Content3)
            {
                // The guard avoids a TextChanged round trip that would write the same value back
                // into Content3.
                informationTextBox3.Text = data.Content3;
            }
            
            // content max. text box length 3
            if (data.Content3MaxLenght > 0 && informationTextBox3.MaxLength != data.Content3MaxLenght)
            {
                // Only a positive limit is applied.
                informationTextBox3.MaxLength = data.Content3MaxLenght;
            }
                        
            // set focus
            if (data.ControlEnabled && data.IsSetFocus3)
            {
                // Runs after the base focus step, so when several focus flags are set, text box 3
                // keeps the focus.
                informationTextBox3.Focus();
            }
        }

        /// <summary>
        /// Handles the error.
        /// </summary>
        protected override void HandleError()
        {
            base.HandleError();

            // error icon
            if (string.IsNullOrEmpty(data.ErrorMessage3) == true || this.informationTextBox3.Enabled == false)
            {
                // This provider is a separate instance from the one the base class uses, so
                // clearing here leaves the icon on the first box untouched.
                textBoxErrorProvider.Clear();
            }
            else
            {
                textBoxErrorProvider.SetError(informationTextBox3, data.ErrorMessage3);                
            }            
        }

        #region Control Event Handlers
        /// <summary>
        /// Handler for TextChanged event of information textbox 3
        /// </summary>
        /// <param name="sender">TextBox</param>
        /// <param name="e">EventArgs</param>
        private void informationTextBox3_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke writes the text straight into the model.
            this.data.Content3 = informationTextBox3.Text;
        }
        #endregion

        /// <summary>
        /// Refreshs the control for changes in theme
        /// </summary>
        protected override void RefreshForTheme()
        {
            base.RefreshForTheme();
            // The base override already reapplies the base colours; this call only adds the third
            // text box.
            this.UpdateTheme();
        }

        /// <summary>
        /// Updates Theme Information
        /// </summary>
        private void UpdateTheme()
        {
            this.BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            this.ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;

            informationTextBox3.SetThemeColor();
        }
        #endregion

        #region Dispose Members    
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">$true to release both managed and unmanaged
        /// resources; $false to release only unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationControlDesktop3));
            this.informationTextBox3 = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox(true);
            this.lblTextBoxTitle3 = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.GroupBoxTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxTitle
            // additional controls
            this.GroupBoxTitle.Controls.Add(this.informationTextBox3);
            this.GroupBoxTitle.Controls.Add(this.lblTextBoxTitle3);            
            //
            // GroupBoxTitle
            // addtion Layout
            resources.ApplyResources(this.GroupBoxTitle, "GroupBoxTitle");
            this.GroupBoxTitle.Controls.SetChildIndex(this.lblTextBoxTitle3, 0);
            this.GroupBoxTitle.Controls.SetChildIndex(this.informationTextBox3, 0);
            // 
            // informationTextBox3
            //            
            resources.ApplyResources(this.informationTextBox3, "informationTextBox3");
            this.informationTextBox3.Name = "informationTextBox3";
            this.informationTextBox3.TextChanged += informationTextBox3_TextChanged;
            //
            // lblTextBoxTitle3
            //
            resources.ApplyResources(this.lblTextBoxTitle3, "lblTextBoxTitle3");
            this.lblTextBoxTitle3.Name = "lblTextBoxTitle3";
            // 
            // InformationControlDesktop3
            //                        
            this.Name = "InformationControlDesktop3";
            resources.ApplyResources(this, "$this");
            this.GroupBoxTitle.ResumeLayout(false);
            this.GroupBoxTitle.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private AcMapThemedLabel lblTextBoxTitle3;
        private AcMapThemedTextBox informationTextBox3;
    }
}
