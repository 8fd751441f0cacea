/*
 * A WinForms view for an information workflow that keeps two text boxes, a combo box and a button
 * in step with an InformationButtonData model. The constructor builds the controls, themes them,
 * loads the settings and subscribes to the model's DataChanged and EnabledChanged events.
 * InitializeUI copies model values into the controls on Load and after every DataChanged. User
 * edits flow the other way through the control event handlers, which write the text, the selected
 * item and button clicks back to the model. HandleError shows or clears one error icon per text
 * box, and it depends on the control's enabled state having been set first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using Autodesk.Map.IM.Workflows.Forms;
using Autodesk.Map.IM.Collections.Generic.Comparers;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
    /// <summary>
    /// View of an information workflow with two text boxes, a combo box and a button
    /// </summary>
    public class InformationButtonControlDesktop : WorkflowUserControlDesktop
    {
        #region Members
        /// <summary>
        /// Workflow data
        /// </summary>
        private InformationButtonData data;

        /// <summary>
        /// Text box 1 error provider
        /// </summary>
        private ErrorProvider textBox1ErrorProvider = new ErrorProvider();

        /// <summary>
        /// Text box 2 error provider
        /// </summary>
        private ErrorProvider textBox2ErrorProvider = new ErrorProvider();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the designer
        /// </summary>
        [Obsolete("This constructor is only for the designer.", true)]
        protected InformationButtonControlDesktop()
        {
            // Leaves data null, so the DesignMode check in the Load handler is what keeps
            // InitializeUI from running against a missing model in the designer.
            InitializeComponent();
        }
        /// <summary>
        /// Initializes a new instance of the InformationButtonControlDesktop class
        /// </summary>
        /// <param name="data">WorkflowData containing the settings and methods.</param>
        public InformationButtonControlDesktop(InformationButtonData data) : base(data)
        {
            InitializeComponent();

            // init. Button
            InitializeInformationButton();
                        
            // update control design
            UpdateTheme();

            //init. data
            this.data = data;
            // Settings are retrieved before the events are hooked up, so filling the model here
            // does not call back into InitializeUI before Load.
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
                // In the designer there is no model to read, so the UI keeps the values from its
                // resources.
                return;
            }

            // initialize the user interface
            this.InitializeUI();

            // update enabled state after data changes
            this.Enabled = this.data.ControlEnabled;
        }

        /// <summary>
        /// Init. information button
        /// </summary>
        private void InitializeInformationButton()
        {
            // tooltip            
            ToolTip toolTip1 = new ToolTip();
            // The delays are in milliseconds: the tip appears after 0.5 s, stays 5 s, and
            // reappears 1 s after moving between controls.
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 500;
            toolTip1.ReshowDelay = 1000;
            // Shows the tip even when the owning form is not active.
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(informationButton,
                Properties.Resources.SelectLocationInMap);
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
                // A null title keeps the text loaded from resources, and an equal title is not
                // reassigned.
                GroupBoxTitle.Text = data.Title;
            }

            // title combo box
            if ((data.TitleComboBox != null) && (lblComboBoxTitle.Text != data.TitleComboBox))
            {
                lblComboBoxTitle.Text = data.TitleComboBox;
            }            

            // title text box 1
            if (data.TitleTextBox1 != null && lblTextBoxTitle1.Text != data.TitleTextBox1)
            {
                lblTextBoxTitle1.Text = data.TitleTextBox1;
            }

            // title text box 2
            if ((data.TitleTextBox2 != null) && (lblTextBoxTitle2.Text != data.TitleTextBox2))
            {
                lblTextBoxTitle2.Text = data.TitleTextBox2;
            }

            // content text box 1
            if (informationTextBox1.Text != data.Content1)
            {
                // The inequality guard skips equal text, but a real change still raises
                // TextChanged, which writes the same value back to Content1.
                informationTextBox1.Text = data.Content1;
            }

            // content text box 2
            if (informationTextBox2.Text != data.Content2)
            {
                informationTextBox2.Text = data.Content2;
            }

            // content max. text box length 1
            if (data.Content1MaxLenght > 0 && informationTextBox1.MaxLength != data.Content1MaxLenght)
            {
                // Only a positive length is applied, so a model value of 0 or less keeps the box's
                // current MaxLength.
                informationTextBox1.MaxLength = data.Content1MaxLenght;
            }

            // content max. text box length 2
            if (data.Content2MaxLenght > 0 && informationTextBox2.MaxLength != data.Content2MaxLenght)
            {
                informationTextBox2.MaxLength = data.Content2MaxLenght;
            }          
            
            // error
            this.HandleError();

            // set focus
            if (data.ControlEnabled && data.IsSetFocus1)
            {
                informationTextBox1.Focus();
            }
            // The two checks are independent, so if IsSetFocus1 and IsSetFocus2 are both true, box
            // 1 gets focus first and box 2 ends up with it.
            if (data.ControlEnabled && data.IsSetFocus2)
            {
                informationTextBox2.Focus();
            }

            // fill combobox
            if (informationComboBox.Items.Count == 0)
            {
                // The list is filled only while empty, so later changes to AvailableComboBoxItems
                // are not shown once the combo box holds items.
                this.FillComboBox();
            }

            // selected item
            if ((data.SelectedItem != null) && (informationComboBox.SelectedItem != data.SelectedItem))
            {
                // A null model selection leaves the current combo selection as it is.
                // SelectionChangeCommitted does not fire for this programmatic assignment, so
                // nothing is written back.
                informationComboBox.SelectedItem = data.SelectedItem;
            }            
        }            

        /// <summary>
        /// Fills the combobox with data
        /// </summary>
        private void FillComboBox()
        {
            informationComboBox.Items.Clear();
            // Copies the items into a new list, so sorting reorders only the copy and not the
            // model's collection.
            var availableItems = new List<ComboBoxData.DataItem>(this.data.AvailableComboBoxItems);

            if (data.SortedComboBox == true)
            {
                // Orders the items by their Text using StringNumericComparer.CurrentCulture.
                availableItems.Sort((ComboBoxData.DataItem item1, ComboBoxData.DataItem item2) =>
                    StringNumericComparer.CurrentCulture.Compare(item1.Text, item2.Text));
            }

            foreach (ComboBoxData.DataItem item in availableItems)
            {
                informationComboBox.Items.Add(item);
            }
            // The button is usable only when there is at least one item: an empty list disables it
            // and a filled one enables it. This runs only from FillComboBox.
            if (informationButton.Enabled != (informationComboBox.Items.Count > 0))
            {
                informationButton.Enabled = (informationComboBox.Items.Count > 0);
            }            
        }

        /// <summary>
        /// Handles the error.
        /// </summary>
        private void HandleError()
        {
            // error icon
            if (string.IsNullOrEmpty(data.ErrorMessage1) == true || this.informationTextBox1.Enabled == false)
            {
                // Clears the icon when the message is null or empty, or when the box is disabled.
                // Enabled reads false whenever this control is disabled, so a disabled view shows
                // no error icons.
                textBox1ErrorProvider.Clear();
            }
            else
            {
                textBox1ErrorProvider.SetError(informationTextBox1, data.ErrorMessage1);
            }

            if (string.IsNullOrEmpty(data.ErrorMessage2) == true || this.informationTextBox2.Enabled == false)
            {
                textBox2ErrorProvider.Clear();
            }
            else
            {
                textBox2ErrorProvider.SetError(informationTextBox2, data.ErrorMessage2);                                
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
            // Runs after Enabled has been updated, so the text boxes report the new state.
            // Disabling the view clears both icons, and enabling it restores any non-empty
            // messages.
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
            // Fires only for a user's choice in the drop-down list, so the model learns of user
            // selections but not of assignments made in InitializeUI.
            this.data.SelectedItem = (ComboBoxData.DataItem)this.informationComboBox.SelectedItem;
        }

        /// <summary>
        /// Handler for TextChanged event of information textbox 1
        /// </summary>
        /// <param name="sender">TextBox</param>
        /// <param name="e">EventArgs</param>
        private void informationTextBox1_TextChanged(object sender, EventArgs e)
        {
            // Also fires when InitializeUI assigns a different text, so Content1 always mirrors
            // the box.
            this.data.Content1 = informationTextBox1.Text;
        }

        /// <summary>
        /// Handler for TextChanged event of information textbox 2
        /// </summary>
        /// <param name="sender">TextBox</param>
        /// <param name="e">EventArgs</param>
        private void informationTextBox2_TextChanged(object sender, EventArgs e)
        {
            this.data.Content2 = informationTextBox2.Text;
        }

        /// <summary>
        /// Handler for Click event of information button
        /// </summary>
        /// <param name="sender">Button</param>
        /// <param name="e">EventArgs</param>
        private void informationButton_Click(object sender, EventArgs e)
        {
            // The button only hands the click to the model, which decides what happens.
            this.data.ButtonClicked();
        }
        #endregion       

        /// <summary>
        /// Refreshs the control for changes in theme
        /// </summary>
        protected override void RefreshForTheme()
        {
            base.RefreshForTheme();
            // Applies this control's colours after the base refresh, so they are not overwritten
            // by the base class.
            this.UpdateTheme();
        }

        /// <summary>
        /// Updates Theme Information
        /// </summary>
        private void UpdateTheme()
        {
            // Takes the back and fore colours from the current map theme, so they match the
            // palette each time the theme changes.
            this.BackColor = AcMapThemeUtilMgd.AcMapCurrentTheme.PaletteTabBackgroundColor;
            this.ForeColor = AcMapThemeUtilMgd.AcMapCurrentTheme.ControlTextColor;

            // Reloads the button image on each theme update so it follows the current theme.
            informationButton.Image = TiffFactory.GetImage(TiffNames.Cursor_Target, true, true);

            informationTextBox2.SetThemeColor();
            informationTextBox1.SetThemeColor();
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
            // Disposes the designer container only on an explicit dispose, and then always lets
            // the base class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationButtonControlDesktop));
            this.GroupBoxTitle = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            this.informationButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.informationTextBox1 = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox(true);
            this.lblTextBoxTitle1 = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.informationTextBox2 = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox(true);
            this.lblTextBoxTitle2 = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.informationComboBox = new System.Windows.Forms.ComboBox();
            this.lblComboBoxTitle = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.GroupBoxTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxTitle
            // 
            resources.ApplyResources(this.GroupBoxTitle, "GroupBoxTitle");
            this.GroupBoxTitle.Controls.Add(this.informationButton);
            this.GroupBoxTitle.Controls.Add(this.informationTextBox1);            
            this.GroupBoxTitle.Controls.Add(this.lblTextBoxTitle1);
            this.GroupBoxTitle.Controls.Add(this.informationTextBox2);
            this.GroupBoxTitle.Controls.Add(this.lblTextBoxTitle2);
            this.GroupBoxTitle.Controls.Add(this.informationComboBox);
            this.GroupBoxTitle.Controls.Add(this.lblComboBoxTitle);            
            this.GroupBoxTitle.Name = "GroupBoxTitle";
            this.GroupBoxTitle.TabStop = false;            
            // 
            // informationButton
            // 
            resources.ApplyResources(this.informationButton, "informationButton");
            this.informationButton.Name = "informationButton";
            this.informationButton.UseVisualStyleBackColor = true;            
            this.informationButton.Click += informationButton_Click;
            // 
            // informationTextBox1
            // 
            resources.ApplyResources(this.informationTextBox1, "informationTextBox1");
            this.informationTextBox1.Name = "informationTextBox1";
            this.informationTextBox1.TextChanged += informationTextBox1_TextChanged;
            //
            // lblTextBoxTitle1
            //
            resources.ApplyResources(this.lblTextBoxTitle1, "lblTextBoxTitle1");
            this.lblTextBoxTitle1.Name = "lblTextBoxTitle1";
            // 
            // informationTextBox2
            // 
            resources.ApplyResources(this.informationTextBox2, "informationTextBox2");
            this.informationTextBox2.Name = "informationTextBox2";
            this.informationTextBox2.TextChanged += informationTextBox2_TextChanged;
            //
            // lblTextBoxTitle2
            //
            resources.ApplyResources(this.lblTextBoxTitle2, "lblTextBoxTitle2");
            this.lblTextBoxTitle2.Name = "lblTextBoxTitle2";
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
            // InformationButtonControlDesktop
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.GroupBoxTitle);
            this.Name = "InformationButtonControlDesktop";
            resources.ApplyResources(this, "$this");
            this.Load += InformationControlDesktop_Load;
            this.GroupBoxTitle.ResumeLayout(false);
            this.GroupBoxTitle.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private AcMapThemedTextBox informationTextBox2;
        private AcMapThemedLabel lblTextBoxTitle2;
        private System.Windows.Forms.ComboBox informationComboBox;
        private AcMapThemedLabel lblComboBoxTitle;
        /// <summary>
        /// Unlike the other controls, the group box is protected, so derived classes can reach it.
        /// </summary>
        protected AcMapThemedGroupBox GroupBoxTitle;
        private AcMapThemedTextBox informationTextBox1;
        private AcMapThemedLabel lblTextBoxTitle1;
        private AcMapThemedButton informationButton;
    }
}
