using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Workflows.Forms;
using Autodesk.Map.IM.Collections.Generic.Comparers;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
    /// <summary>
    /// View of an information workflow with a text box and a combo box
    /// </summary>
    public class InformationControlDesktop : WorkflowUserControlDesktop
    {
        #region Members
        /// <summary>
        /// Workflow data
        /// </summary>
        private InformationData data;
              

        /// <summary>
        /// Text box error provider
        /// </summary>
        private ErrorProvider textBoxErrorProvider = new ErrorProvider();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the designer
        /// </summary>
        [Obsolete("This constructor is only for the designer.", true)]
        protected InformationControlDesktop()
        {
            // Only the designer reaches this path, so no data is attached.
            InitializeComponent();
        }
        /// <summary>
        /// Initializes a new instance of the InformationControlDesktop class
        /// </summary>
        /// <param name="data">WorkflowData containing the settings and methods.</param>
        public InformationControlDesktop(InformationData data) : base(data)
        {
            InitializeComponent();

            //init. data
            this.data = data;
            // Settings are loaded before the change handlers are attached.
            this.data.RetrieveSettings();
            this.data.DataChanged += Data_DataChanged;
            this.data.EnabledChanged += Data_EnabledChanged;            
        }
        #endregion

        #region Methods
        /// <summary>
        /// Form load handler
        /// </summary>        
        private void InformationControlDesktop_Load(object sender, EventArgs e)
        {
            // checks desiger mode
            if (DesignMode == true)
            {
                // Design mode has no workflow data.
                return;
            }

            // initialize the user interface
            this.InitializeUI();

            // update enabled state after data changes
            this.Enabled = this.data.ControlEnabled;
        }

        /// <summary>
        /// Rebuilts the User interface with the data from the model
        /// </summary>
        protected virtual void InitializeUI()
        {
            // title text
            if (data.Title != null &&
               GroupBoxTitle.Text != data.Title)
            {
                // The inequality guards make repeated refreshes free of side effects. A null title
                // keeps the resource text.
                GroupBoxTitle.Text = data.Title;
            }

            // title combo box
            if ((data.TitleComboBox != null) && (lblComboBoxTitle.Text != data.TitleComboBox))
            {
                lblComboBoxTitle.Text = data.TitleComboBox;
            }            

            // title text box
            if (data.TitleTextBox != null && lblTextBoxTitle.Text != data.TitleTextBox)
            {
                lblTextBoxTitle.Text = data.TitleTextBox;
            }

            // content text box
            if (informationTextBox.Text != data.Content)
            {
                // Assigning Text raises TextChanged, which writes back into data.Content. The
                // guard skips that when the values already match.
                informationTextBox.Text = data.Content;
            }            

            // content max. text box length
            if (data.ContentMaxLenght > 0 && informationTextBox.MaxLength != data.ContentMaxLenght)
            {
                // Only a positive limit is applied. Zero or a negative value keeps the existing
                // MaxLength.
                informationTextBox.MaxLength = data.ContentMaxLenght;
            }                

            // error
            this.HandleError();

            // set focus
            if (data.ControlEnabled && data.IsSetFocus)
            {
                // Focus is set only while the control is enabled. A derived class that focuses
                // another box afterwards takes the focus from this one.
                informationTextBox.Focus();
            }            

            // fill combobox
            if (informationComboBox.Items.Count == 0)
            {
                // The list is built once, on the first refresh that finds it empty, and is not
                // rebuilt after that.
                this.FillComboBox();
            }

            // selected item
            if ((data.SelectedItem != null) && (informationComboBox.SelectedItem != data.SelectedItem))
            {
                // This must follow the fill so that the item exists in Items. A null model
                // selection leaves the combo unchanged.
                informationComboBox.SelectedItem = data.SelectedItem;
            }
        }

        /// <summary>
        /// Handles the error.
        /// </summary>
        protected virtual void HandleError()
        {
            // error icon
            if (string.IsNullOrEmpty(data.ErrorMessage) == true || this.informationTextBox.Enabled == false)
            {
                // Virtual so that a subclass can add icons for further boxes. Both a disabled box
                // and an empty message clear the icon.
                textBoxErrorProvider.Clear();
            }
            else
            {
                textBoxErrorProvider.SetError(informationTextBox, data.ErrorMessage);                                
            }
        }

        /// <summary>
        /// Fills the combobox with data
        /// </summary>
        private void FillComboBox()
        {
            informationComboBox.Items.Clear();
            // The sort acts on a copy, so the model's own list keeps its order.
            var availableItems = new List<ComboBoxData.DataItem>(this.data.AvailableComboBoxItems);

            if (data.SortedComboBox == true)
            {
                // The comparison is numeric-aware and culture-sensitive, so "2" sorts before "10".
                availableItems.Sort((ComboBoxData.DataItem item1, ComboBoxData.DataItem item2) =>
                    StringNumericComparer.CurrentCulture.Compare(item1.Text, item2.Text));
            }

            foreach (ComboBoxData.DataItem item in availableItems)
            {
                informationComboBox.Items.Add(item);
            }            
        }

        /// <summary>
        /// Data changed event handler
        /// </summary>
        /// <param name="data">WorkflowData</param>
        /// <param name="e">EventArgs; <code>EventArgs.Empty</code></param>
        void Data_DataChanged(WorkflowData data, EventArgs e)
        {
            // change UI after data changed
            this.InitializeUI();
        }

        /// <summary>
        /// Enabled changed event handler
        /// </summary>
        /// <param name="data">WorkflowData</param>
        /// <param name="e">EventArgs; <code>EventArgs.Empty</code></param>
        void Data_EnabledChanged(WorkflowData data, EventArgs e)
        {
            // update enabled state after data changed
            this.Enabled = this.data.ControlEnabled;
            // Enabled is set first, because a text box inside a disabled parent reports Enabled
            // false and its error icon is cleared.
            this.HandleError();
        }

        #region Control Event Handlers
        /// <summary>
        /// Handler for SelectionChangedCommitted event of information combobox
        /// </summary>
        /// <param name="sender">ComboBox</param>
        /// <param name="e">EventArgs</param>
        private void informationComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // This event is not raised by the programmatic selection in InitializeUI, so it fires
            // only for the user's choices.
            this.data.SelectedItem = (ComboBoxData.DataItem)this.informationComboBox.SelectedItem;
        }

        /// <summary>
        /// Handler for TextChanged event of information textbox
        /// </summary>
        /// <param name="sender">TextBox</param>
        /// <param name="e">EventArgs</param>
        private void informationTextBox_TextChanged(object sender, EventArgs e)
        {
            this.data.Content = informationTextBox.Text;
        }       
        #endregion       

        /// <summary>
        /// Refreshs the control for changes in theme
        /// </summary>
        protected override void RefreshForTheme()
        {
            base.RefreshForTheme();
            this.UpdateTheme();
        }

        /// <summary>
        /// Updates Theme Information
        /// </summary>
        private void UpdateTheme()
        {
            this.BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            this.ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;
                       
            informationTextBox.SetThemeColor();            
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationControlDesktop));
            this.GroupBoxTitle = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            this.informationTextBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox(true);
            this.lblTextBoxTitle = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.informationComboBox = new System.Windows.Forms.ComboBox();
            this.lblComboBoxTitle = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.GroupBoxTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxTitle
            // 
            resources.ApplyResources(this.GroupBoxTitle, "GroupBoxTitle");
            this.GroupBoxTitle.Controls.Add(this.informationTextBox);
            this.GroupBoxTitle.Controls.Add(this.lblTextBoxTitle);
            this.GroupBoxTitle.Controls.Add(this.informationComboBox);
            this.GroupBoxTitle.Controls.Add(this.lblComboBoxTitle);            
            this.GroupBoxTitle.Name = "GroupBoxTitle";
            this.GroupBoxTitle.TabStop = false;            
            // 
            // informationTextBox
            // 
            resources.ApplyResources(this.informationTextBox, "informationTextBox");
            this.informationTextBox.Name = "informationTextBox";
            this.informationTextBox.TextChanged += informationTextBox_TextChanged;
            //
            // lblTextBoxTitle
            //
            resources.ApplyResources(this.lblTextBoxTitle, "lblTextBoxTitle");
            this.lblTextBoxTitle.Name = "lblTextBoxTitle";
            // 
            // informationComboBox
            // 
            resources.ApplyResources(this.informationComboBox, "informationComboBox");
            this.informationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.informationComboBox.FormattingEnabled = true;
            this.informationComboBox.Name = "informationComboBox";
            this.informationComboBox.SelectionChangeCommitted += informationComboBox_SelectionChangeCommitted;
            //
            // lblComboBoxTitle
            //
            resources.ApplyResources(this.lblComboBoxTitle, "lblComboBoxTitle");
            this.lblComboBoxTitle.Name = "lblComboBoxTitle";            
            // 
            // InformationControlDesktop
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.GroupBoxTitle);
            this.Name = "InformationControlDesktop";
            resources.ApplyResources(this, "$this");
            this.Load += InformationControlDesktop_Load;
            this.GroupBoxTitle.ResumeLayout(false);
            this.GroupBoxTitle.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion    

        private System.ComponentModel.IContainer components;
        private AcMapThemedTextBox informationTextBox;
        private AcMapThemedLabel lblTextBoxTitle;
        private System.Windows.Forms.ComboBox informationComboBox;
        private AcMapThemedLabel lblComboBoxTitle;
        protected AcMapThemedGroupBox GroupBoxTitle;
    }
}
