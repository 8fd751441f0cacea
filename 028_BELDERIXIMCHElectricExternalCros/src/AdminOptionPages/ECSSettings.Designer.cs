using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Desktop;

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.AdminOptionPages
{
    partial class ECSSettings
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label TitelLabel;
        private System.Windows.Forms.GroupBox SettingsGroupBox;
        private TextBox InternalLabelLayerTextBox;
        private TextBox LabelDefsTextBox;
        private System.Windows.Forms.Label InternalLabelLayerLabel;
        private System.Windows.Forms.Label LabelDefTitleLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECSSettings));
            TitelLabel = new Label();
            SettingsGroupBox = new GroupBox();
            InternalLabelLayerTextBox = new TextBox();
            LabelDefsTextBox = new TextBox();
            InternalLabelLayerLabel = new Label();
            LabelDefTitleLabel = new Label();
            SettingsGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // TitelLabel
            // 
            resources.ApplyResources(TitelLabel, "TitelLabel");
            TitelLabel.ForeColor = System.Drawing.Color.MediumTurquoise;
            TitelLabel.Name = "TitelLabel";
            // 
            // SettingsGroupBox
            // 
            SettingsGroupBox.Controls.Add(InternalLabelLayerTextBox);
            SettingsGroupBox.Controls.Add(LabelDefsTextBox);
            SettingsGroupBox.Controls.Add(InternalLabelLayerLabel);
            SettingsGroupBox.Controls.Add(LabelDefTitleLabel);
            resources.ApplyResources(SettingsGroupBox, "SettingsGroupBox");
            SettingsGroupBox.Name = "SettingsGroupBox";
            SettingsGroupBox.TabStop = false;
            // 
            // InternalLabelLayerTextBox
            // 
            resources.ApplyResources(InternalLabelLayerTextBox, "InternalLabelLayerTextBox");
            InternalLabelLayerTextBox.Name = "InternalLabelLayerTextBox";
            // 
            // LabelDefsTextBox
            // 
            resources.ApplyResources(LabelDefsTextBox, "LabelDefsTextBox");
            LabelDefsTextBox.Name = "LabelDefsTextBox";
            // 
            // InternalLabelLayerLabel
            // 
            resources.ApplyResources(InternalLabelLayerLabel, "InternalLabelLayerLabel");
            InternalLabelLayerLabel.Name = "InternalLabelLayerLabel";
            // 
            // LabelDefTitleLabel
            // 
            resources.ApplyResources(LabelDefTitleLabel, "LabelDefTitleLabel");
            LabelDefTitleLabel.Name = "LabelDefTitleLabel";
            // 
            // ECSSettings
            // 
            Controls.Add(SettingsGroupBox);
            Controls.Add(TitelLabel);
            Name = "ECSSettings";
            resources.ApplyResources(this, "$this");
            SettingsGroupBox.ResumeLayout(false);
            SettingsGroupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
