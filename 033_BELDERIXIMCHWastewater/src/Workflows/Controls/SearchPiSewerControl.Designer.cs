using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.Wastewater.Workflows.Controls
{
    partial class SearchPiSewerControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SewerGroupBox = new System.Windows.Forms.GroupBox();
            this.NewSewerRadioButton = new System.Windows.Forms.RadioButton();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.AssignExistingSewerRadioButton = new System.Windows.Forms.RadioButton();
            this.NoSewerRadioButton = new System.Windows.Forms.RadioButton();
            this.informationTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.SewerGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // SewerGroupBox
            // 
            this.SewerGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.SewerGroupBox.AutoSize = true;
            this.SewerGroupBox.Controls.Add(this.NewSewerRadioButton);
            this.SewerGroupBox.Controls.Add(this.panelContainer);
            this.SewerGroupBox.Controls.Add(this.AssignExistingSewerRadioButton);
            this.SewerGroupBox.Controls.Add(this.NoSewerRadioButton);
            this.SewerGroupBox.Location = new System.Drawing.Point(0, 0);
            this.SewerGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SewerGroupBox.Name = "SewerGroupBox";
            this.SewerGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.SewerGroupBox.Size = new System.Drawing.Size(219, 136);
            this.SewerGroupBox.TabIndex = 0;
            this.SewerGroupBox.TabStop = false;
            this.SewerGroupBox.Text = "Kanal zuordnen";
            // 
            // NewSewerRadioButton
            // 
            this.NewSewerRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.NewSewerRadioButton.AutoSize = true;
            this.NewSewerRadioButton.Location = new System.Drawing.Point(13, 73);
            this.NewSewerRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.NewSewerRadioButton.Name = "NewSewerRadioButton";
            this.NewSewerRadioButton.Size = new System.Drawing.Size(92, 19);
            this.NewSewerRadioButton.TabIndex = 7;
            this.NewSewerRadioButton.Text = "neu erstellen";
            this.NewSewerRadioButton.UseVisualStyleBackColor = true;
            this.NewSewerRadioButton.CheckedChanged += new System.EventHandler(this.NewSewerRadioButton_CheckedChanged);
            // 
            // panelContainer
            // 
            this.panelContainer.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.panelContainer.AutoSize = true;
            this.panelContainer.Location = new System.Drawing.Point(8, 98);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(203, 16);
            this.panelContainer.TabIndex = 8;
            // 
            // AssignExistingSewerRadioButton
            // 
            this.AssignExistingSewerRadioButton.AutoSize = true;
            this.AssignExistingSewerRadioButton.Location = new System.Drawing.Point(13, 48);
            this.AssignExistingSewerRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.AssignExistingSewerRadioButton.Name = "AssignExistingSewerRadioButton";
            this.AssignExistingSewerRadioButton.Size = new System.Drawing.Size(148, 19);
            this.AssignExistingSewerRadioButton.TabIndex = 1;
            this.AssignExistingSewerRadioButton.Text = "vorhandenen zuordnen";
            this.AssignExistingSewerRadioButton.UseVisualStyleBackColor = true;
            this.AssignExistingSewerRadioButton.CheckedChanged += new System.EventHandler(this.AssignExistingSewerRadioButton_CheckedChanged);
            // 
            // NoSewerRadioButton
            // 
            this.NoSewerRadioButton.AutoSize = true;
            this.NoSewerRadioButton.Checked = true;
            this.NoSewerRadioButton.Location = new System.Drawing.Point(13, 23);
            this.NoSewerRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.NoSewerRadioButton.Name = "NoSewerRadioButton";
            this.NoSewerRadioButton.Size = new System.Drawing.Size(60, 19);
            this.NoSewerRadioButton.TabIndex = 0;
            this.NoSewerRadioButton.TabStop = true;
            this.NoSewerRadioButton.Text = "keinen";
            this.NoSewerRadioButton.UseVisualStyleBackColor = true;
            this.NoSewerRadioButton.CheckedChanged += new System.EventHandler(this.NoSewerRadioButton_CheckedChanged);
            // 
            // SearchPiSewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.SewerGroupBox);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "SearchPiSewerControl";
            this.Size = new System.Drawing.Size(223, 139);
            this.SewerGroupBox.ResumeLayout(false);
            this.SewerGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox SewerGroupBox;
        private System.Windows.Forms.RadioButton NewSewerRadioButton;
        private System.Windows.Forms.RadioButton AssignExistingSewerRadioButton;
        private System.Windows.Forms.RadioButton NoSewerRadioButton;
        private System.Windows.Forms.ToolTip informationTooltip;

        private readonly SearchPiSewerWorkflowData _data;
        private readonly int _maxSearchResultLimit;
        private readonly IWorkflowContainer _parentWorkflowContainer;

        private System.Windows.Forms.UserControl _sewerWorkFlowControl;
        private System.Windows.Forms.ComboBox _sewerWorkFlowComboBox;
        private System.Windows.Forms.Panel panelContainer;
        internal const string sewerRefDataKey = "sewerRefData";
    }
}
