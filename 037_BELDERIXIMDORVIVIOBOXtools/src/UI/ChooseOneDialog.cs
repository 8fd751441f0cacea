/*
 * Modal form that lets the user pick one string from a fixed drop-down list. The constructor fills
 * the list and preselects the first entry. SelectedValue follows every selection change and is set
 * again when OK is pressed, which also closes the dialog with DialogResult.OK. Caption and
 * InfoText pass straight through to the form title and the label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BELDERIX.IM.DORVIVIO.BOXtools.UI {
    public class ChooseOneDialog : Form {

        private readonly IContainer components = null;
        public string Caption { get => Text; set => Text = value; }
        public string InfoText { get => infoTextLabel.Text; set => infoTextLabel.Text = value; }
        /// <summary>
        /// Stays empty until a selection is made, and falls back to empty if none exists.
        /// </summary>
        public string SelectedValue { get; private set; } = string.Empty;

        public ChooseOneDialog(List<string> availableValues) {
            InitializeComponent();
            FillComboBox(availableValues);
        }

        private void FillComboBox(List<string> availableValues) {
            foreach(var value in availableValues) {
                availableValuesComboBox.Items.Add(value);
            }
            // Index 0 requires at least one value. Setting it fires SelectedIndexChanged, already
            // wired in InitializeComponent, so SelectedValue starts as the first item.
            availableValuesComboBox.SelectedIndex = 0;
        }

        private void OkButton_Click(object sender, EventArgs e) {
            SetSelectedValue();
            // Assigning DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void SetSelectedValue() {
            // The drop-down list style means the value is always one of the supplied items.
            SelectedValue = availableValuesComboBox.SelectedItem?.ToString() ?? string.Empty;
        }

        private void AvailableValues_SelectedIndexChanged(object sender, EventArgs e) {
            SetSelectedValue();
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseOneDialog));
            this.infoTextLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.availableValuesComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // infoTextLabel
            // 
            resources.ApplyResources(this.infoTextLabel, "infoTextLabel");
            this.infoTextLabel.Name = "infoTextLabel";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(OkButton_Click);
            // 
            // availableValuesComboBox
            // 
            this.availableValuesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.availableValuesComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.availableValuesComboBox, "availableValuesComboBox");
            this.availableValuesComboBox.Name = "availableValuesComboBox";
            this.availableValuesComboBox.SelectedIndexChanged += new EventHandler(AvailableValues_SelectedIndexChanged);
            // 
            // ChooseOneDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.availableValuesComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.infoTextLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseOneDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label infoTextLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.ComboBox availableValuesComboBox;
    }
}
