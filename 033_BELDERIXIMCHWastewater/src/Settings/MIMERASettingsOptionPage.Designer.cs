using System;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Wastewater.Settings
{
    partial class MIMERASettingsOptionPage
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MIMERASettingsOptionPage));
            this.piBo_Banner = new System.Windows.Forms.PictureBox();
            this.lbl_dialog_title = new System.Windows.Forms.Label();
            this.groBo_CalcPoints = new System.Windows.Forms.GroupBox();
            this.calculateSectionPointsDefaultLabel = new System.Windows.Forms.Label();
            this.setPointsCalculationComboBox = new System.Windows.Forms.ComboBox();
            this.groBo_CalcSection = new System.Windows.Forms.GroupBox();
            this.calculateSectionDefaultLabel = new System.Windows.Forms.Label();
            this.setSectionCalculationComboBox = new System.Windows.Forms.ComboBox();
            this.MimeRaSetToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.groBo_AutoSectionPoint = new System.Windows.Forms.GroupBox();
            this.lbl_defaultDistance_Units = new System.Windows.Forms.Label();
            this.createSectionPointDefaultDistTextBox = new System.Windows.Forms.TextBox();
            this.createSectionPointAutoNoRadioButton = new System.Windows.Forms.RadioButton();
            this.createSectionPointAutoYesRadioButton = new System.Windows.Forms.RadioButton();
            this.createSectionPointAutoCreateLabel = new System.Windows.Forms.Label();
            this.createSectionPointDefaultDistanceLabel = new System.Windows.Forms.Label();
            this.ComplexLabelGroupBox = new System.Windows.Forms.GroupBox();
            this.complexLabelDecimalFormatSampleLabel = new System.Windows.Forms.Label();
            this.complexLabelDecimalFormatTextBox = new System.Windows.Forms.TextBox();
            this.complexLabelDecimalFormatLabel = new System.Windows.Forms.Label();
            this.complexLabelHideIdenticalPanel = new System.Windows.Forms.Panel();
            this.complexLabelHideIdenticalNoRadioButton = new System.Windows.Forms.RadioButton();
            this.complexLabelHideIdenticalYesRadioButton = new System.Windows.Forms.RadioButton();
            this.complexLabelHideIdenticalLabel = new System.Windows.Forms.Label();
            this.complexLabelHideHeightsPanel = new System.Windows.Forms.Panel();
            this.complexLabelHideHeightsNoRadioButton = new System.Windows.Forms.RadioButton();
            this.complexLabelHideHeightsYesRadioButton = new System.Windows.Forms.RadioButton();
            this.complexLabelHideEmptyHeightsLabel = new System.Windows.Forms.Label();
            this.complexLabelSeparationCharTextBox = new System.Windows.Forms.TextBox();
            this.complexLabelSeparationCharLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).BeginInit();
            this.groBo_CalcPoints.SuspendLayout();
            this.groBo_CalcSection.SuspendLayout();
            this.groBo_AutoSectionPoint.SuspendLayout();
            this.ComplexLabelGroupBox.SuspendLayout();
            this.complexLabelHideIdenticalPanel.SuspendLayout();
            this.complexLabelHideHeightsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // piBo_Banner
            // 
            resources.ApplyResources(this.piBo_Banner, "piBo_Banner");
            this.piBo_Banner.Name = "piBo_Banner";
            this.piBo_Banner.TabStop = false;
            // 
            // lbl_dialog_title
            // 
            resources.ApplyResources(this.lbl_dialog_title, "lbl_dialog_title");
            this.lbl_dialog_title.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.lbl_dialog_title.Name = "lbl_dialog_title";
            // 
            // groBo_CalcPoints
            // 
            this.groBo_CalcPoints.Controls.Add(this.calculateSectionPointsDefaultLabel);
            this.groBo_CalcPoints.Controls.Add(this.setPointsCalculationComboBox);
            this.groBo_CalcPoints.ForeColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.groBo_CalcPoints, "groBo_CalcPoints");
            this.groBo_CalcPoints.Name = "groBo_CalcPoints";
            this.groBo_CalcPoints.TabStop = false;
            // 
            // calculateSectionPointsDefaultLabel
            // 
            resources.ApplyResources(this.calculateSectionPointsDefaultLabel, "calculateSectionPointsDefaultLabel");
            this.calculateSectionPointsDefaultLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.calculateSectionPointsDefaultLabel.Name = "calculateSectionPointsDefaultLabel";
            // 
            // setPointsCalculationComboBox
            // 
            this.setPointsCalculationComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.setPointsCalculationComboBox, "setPointsCalculationComboBox");
            this.setPointsCalculationComboBox.Name = "setPointsCalculationComboBox";
            this.MimeRaSetToolTips.SetToolTip(this.setPointsCalculationComboBox, resources.GetString("setPointsCalculationComboBox.ToolTip"));
            // 
            // groBo_CalcSection
            // 
            this.groBo_CalcSection.Controls.Add(this.calculateSectionDefaultLabel);
            this.groBo_CalcSection.Controls.Add(this.setSectionCalculationComboBox);
            this.groBo_CalcSection.ForeColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.groBo_CalcSection, "groBo_CalcSection");
            this.groBo_CalcSection.Name = "groBo_CalcSection";
            this.groBo_CalcSection.TabStop = false;
            // 
            // calculateSectionDefaultLabel
            // 
            resources.ApplyResources(this.calculateSectionDefaultLabel, "calculateSectionDefaultLabel");
            this.calculateSectionDefaultLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.calculateSectionDefaultLabel.Name = "calculateSectionDefaultLabel";
            // 
            // setSectionCalculationComboBox
            // 
            this.setSectionCalculationComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.setSectionCalculationComboBox, "setSectionCalculationComboBox");
            this.setSectionCalculationComboBox.Name = "setSectionCalculationComboBox";
            this.MimeRaSetToolTips.SetToolTip(this.setSectionCalculationComboBox, resources.GetString("setSectionCalculationComboBox.ToolTip"));
            // 
            // groBo_AutoSectionPoint
            // 
            this.groBo_AutoSectionPoint.Controls.Add(this.lbl_defaultDistance_Units);
            this.groBo_AutoSectionPoint.Controls.Add(this.createSectionPointDefaultDistTextBox);
            this.groBo_AutoSectionPoint.Controls.Add(this.createSectionPointAutoNoRadioButton);
            this.groBo_AutoSectionPoint.Controls.Add(this.createSectionPointAutoYesRadioButton);
            this.groBo_AutoSectionPoint.Controls.Add(this.createSectionPointAutoCreateLabel);
            this.groBo_AutoSectionPoint.Controls.Add(this.createSectionPointDefaultDistanceLabel);
            this.groBo_AutoSectionPoint.ForeColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.groBo_AutoSectionPoint, "groBo_AutoSectionPoint");
            this.groBo_AutoSectionPoint.Name = "groBo_AutoSectionPoint";
            this.groBo_AutoSectionPoint.TabStop = false;
            // 
            // lbl_defaultDistance_Units
            // 
            resources.ApplyResources(this.lbl_defaultDistance_Units, "lbl_defaultDistance_Units");
            this.lbl_defaultDistance_Units.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_defaultDistance_Units.Name = "lbl_defaultDistance_Units";
            // 
            // createSectionPointDefaultDistTextBox
            // 
            resources.ApplyResources(this.createSectionPointDefaultDistTextBox, "createSectionPointDefaultDistTextBox");
            this.createSectionPointDefaultDistTextBox.Name = "createSectionPointDefaultDistTextBox";
            this.createSectionPointDefaultDistTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cSp_DefaultDist_KeyPress);
            // 
            // createSectionPointAutoNoRadioButton
            // 
            resources.ApplyResources(this.createSectionPointAutoNoRadioButton, "createSectionPointAutoNoRadioButton");
            this.createSectionPointAutoNoRadioButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.createSectionPointAutoNoRadioButton.Name = "createSectionPointAutoNoRadioButton";
            this.createSectionPointAutoNoRadioButton.TabStop = true;
            this.createSectionPointAutoNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // createSectionPointAutoYesRadioButton
            // 
            resources.ApplyResources(this.createSectionPointAutoYesRadioButton, "createSectionPointAutoYesRadioButton");
            this.createSectionPointAutoYesRadioButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.createSectionPointAutoYesRadioButton.Name = "createSectionPointAutoYesRadioButton";
            this.createSectionPointAutoYesRadioButton.TabStop = true;
            this.createSectionPointAutoYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // createSectionPointAutoCreateLabel
            // 
            resources.ApplyResources(this.createSectionPointAutoCreateLabel, "createSectionPointAutoCreateLabel");
            this.createSectionPointAutoCreateLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.createSectionPointAutoCreateLabel.Name = "createSectionPointAutoCreateLabel";
            // 
            // createSectionPointDefaultDistanceLabel
            // 
            resources.ApplyResources(this.createSectionPointDefaultDistanceLabel, "createSectionPointDefaultDistanceLabel");
            this.createSectionPointDefaultDistanceLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.createSectionPointDefaultDistanceLabel.Name = "createSectionPointDefaultDistanceLabel";
            // 
            // ComplexLabelGroupBox
            // 
            this.ComplexLabelGroupBox.Controls.Add(this.complexLabelSeparationCharLabel);
            this.ComplexLabelGroupBox.Controls.Add(this.complexLabelSeparationCharTextBox);
            this.ComplexLabelGroupBox.Controls.Add(this.complexLabelDecimalFormatSampleLabel);
            this.ComplexLabelGroupBox.Controls.Add(this.complexLabelDecimalFormatTextBox);
            this.ComplexLabelGroupBox.Controls.Add(this.complexLabelDecimalFormatLabel);
            this.ComplexLabelGroupBox.Controls.Add(this.complexLabelHideIdenticalPanel);
            this.ComplexLabelGroupBox.Controls.Add(this.complexLabelHideIdenticalLabel);
            this.ComplexLabelGroupBox.Controls.Add(this.complexLabelHideHeightsPanel);
            this.ComplexLabelGroupBox.Controls.Add(this.complexLabelHideEmptyHeightsLabel);
            this.ComplexLabelGroupBox.ForeColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.ComplexLabelGroupBox, "ComplexLabelGroupBox");
            this.ComplexLabelGroupBox.Name = "ComplexLabelGroupBox";
            this.ComplexLabelGroupBox.TabStop = false;
            // 
            // complexLabelDecimalFormatSampleLabel
            // 
            resources.ApplyResources(this.complexLabelDecimalFormatSampleLabel, "complexLabelDecimalFormatSampleLabel");
            this.complexLabelDecimalFormatSampleLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.complexLabelDecimalFormatSampleLabel.Name = "complexLabelDecimalFormatSampleLabel";
            // 
            // complexLabelDecimalFormatTextBox
            // 
            resources.ApplyResources(this.complexLabelDecimalFormatTextBox, "complexLabelDecimalFormatTextBox");
            this.complexLabelDecimalFormatTextBox.Name = "complexLabelDecimalFormatTextBox";
            this.complexLabelDecimalFormatTextBox.TextChanged += new System.EventHandler(this.ComplexLabelDecimalFormatTextBox_TextChanged);
            // 
            // complexLabelDecimalFormatLabel
            // 
            resources.ApplyResources(this.complexLabelDecimalFormatLabel, "complexLabelDecimalFormatLabel");
            this.complexLabelDecimalFormatLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.complexLabelDecimalFormatLabel.Name = "complexLabelDecimalFormatLabel";
            // 
            // complexLabelHideIdenticalPanel
            // 
            this.complexLabelHideIdenticalPanel.Controls.Add(this.complexLabelHideIdenticalNoRadioButton);
            this.complexLabelHideIdenticalPanel.Controls.Add(this.complexLabelHideIdenticalYesRadioButton);
            resources.ApplyResources(this.complexLabelHideIdenticalPanel, "complexLabelHideIdenticalPanel");
            this.complexLabelHideIdenticalPanel.Name = "complexLabelHideIdenticalPanel";
            // 
            // complexLabelHideIdenticalNoRadioButton
            // 
            resources.ApplyResources(this.complexLabelHideIdenticalNoRadioButton, "complexLabelHideIdenticalNoRadioButton");
            this.complexLabelHideIdenticalNoRadioButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.complexLabelHideIdenticalNoRadioButton.Name = "complexLabelHideIdenticalNoRadioButton";
            this.complexLabelHideIdenticalNoRadioButton.TabStop = true;
            this.complexLabelHideIdenticalNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // complexLabelHideIdenticalYesRadioButton
            // 
            resources.ApplyResources(this.complexLabelHideIdenticalYesRadioButton, "complexLabelHideIdenticalYesRadioButton");
            this.complexLabelHideIdenticalYesRadioButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.complexLabelHideIdenticalYesRadioButton.Name = "complexLabelHideIdenticalYesRadioButton";
            this.complexLabelHideIdenticalYesRadioButton.TabStop = true;
            this.complexLabelHideIdenticalYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // complexLabelHideIdenticalLabel
            // 
            resources.ApplyResources(this.complexLabelHideIdenticalLabel, "complexLabelHideIdenticalLabel");
            this.complexLabelHideIdenticalLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.complexLabelHideIdenticalLabel.Name = "complexLabelHideIdenticalLabel";
            // 
            // complexLabelHideHeightsPanel
            // 
            this.complexLabelHideHeightsPanel.Controls.Add(this.complexLabelHideHeightsNoRadioButton);
            this.complexLabelHideHeightsPanel.Controls.Add(this.complexLabelHideHeightsYesRadioButton);
            resources.ApplyResources(this.complexLabelHideHeightsPanel, "complexLabelHideHeightsPanel");
            this.complexLabelHideHeightsPanel.Name = "complexLabelHideHeightsPanel";
            // 
            // complexLabelHideHeightsNoRadioButton
            // 
            resources.ApplyResources(this.complexLabelHideHeightsNoRadioButton, "complexLabelHideHeightsNoRadioButton");
            this.complexLabelHideHeightsNoRadioButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.complexLabelHideHeightsNoRadioButton.Name = "complexLabelHideHeightsNoRadioButton";
            this.complexLabelHideHeightsNoRadioButton.TabStop = true;
            this.complexLabelHideHeightsNoRadioButton.UseVisualStyleBackColor = true;
            // 
            // complexLabelHideHeightsYesRadioButton
            // 
            resources.ApplyResources(this.complexLabelHideHeightsYesRadioButton, "complexLabelHideHeightsYesRadioButton");
            this.complexLabelHideHeightsYesRadioButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.complexLabelHideHeightsYesRadioButton.Name = "complexLabelHideHeightsYesRadioButton";
            this.complexLabelHideHeightsYesRadioButton.TabStop = true;
            this.complexLabelHideHeightsYesRadioButton.UseVisualStyleBackColor = true;
            // 
            // complexLabelHideEmptyHeightsLabel
            // 
            resources.ApplyResources(this.complexLabelHideEmptyHeightsLabel, "complexLabelHideEmptyHeightsLabel");
            this.complexLabelHideEmptyHeightsLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.complexLabelHideEmptyHeightsLabel.Name = "complexLabelHideEmptyHeightsLabel";
            // 
            // complexLabelSeparationCharTextBox
            // 
            resources.ApplyResources(this.complexLabelSeparationCharTextBox, "complexLabelSeparationCharTextBox");
            this.complexLabelSeparationCharTextBox.Name = "complexLabelSeparationCharTextBox";
            // 
            // complexLabelSeparationCharLabel
            // 
            resources.ApplyResources(this.complexLabelSeparationCharLabel, "complexLabelSeparationCharLabel");
            this.complexLabelSeparationCharLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.complexLabelSeparationCharLabel.Name = "complexLabelSeparationCharLabel";
            // 
            // MIMERASettingsOptionPage
            // 
            this.Controls.Add(this.ComplexLabelGroupBox);
            this.Controls.Add(this.groBo_AutoSectionPoint);
            this.Controls.Add(this.groBo_CalcSection);
            this.Controls.Add(this.groBo_CalcPoints);
            this.Controls.Add(this.lbl_dialog_title);
            this.Controls.Add(this.piBo_Banner);
            this.Name = "MIMERASettingsOptionPage";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).EndInit();
            this.groBo_CalcPoints.ResumeLayout(false);
            this.groBo_CalcPoints.PerformLayout();
            this.groBo_CalcSection.ResumeLayout(false);
            this.groBo_CalcSection.PerformLayout();
            this.groBo_AutoSectionPoint.ResumeLayout(false);
            this.groBo_AutoSectionPoint.PerformLayout();
            this.ComplexLabelGroupBox.ResumeLayout(false);
            this.ComplexLabelGroupBox.PerformLayout();
            this.complexLabelHideIdenticalPanel.ResumeLayout(false);
            this.complexLabelHideIdenticalPanel.PerformLayout();
            this.complexLabelHideHeightsPanel.ResumeLayout(false);
            this.complexLabelHideHeightsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PictureBox piBo_Banner;
        private Label lbl_dialog_title;
        private GroupBox groBo_CalcPoints;
        private GroupBox groBo_CalcSection;
        private Label calculateSectionPointsDefaultLabel;
        private ComboBox setPointsCalculationComboBox;
        private Label calculateSectionDefaultLabel;
        private ComboBox setSectionCalculationComboBox;
        private ToolTip MimeRaSetToolTips;
        private GroupBox groBo_AutoSectionPoint;
        private TextBox createSectionPointDefaultDistTextBox;
        private RadioButton createSectionPointAutoNoRadioButton;
        private RadioButton createSectionPointAutoYesRadioButton;
        private Label createSectionPointAutoCreateLabel;
        private Label createSectionPointDefaultDistanceLabel;
        private Label lbl_defaultDistance_Units;
        private GroupBox ComplexLabelGroupBox;
        private Label complexLabelHideEmptyHeightsLabel;
        private Label complexLabelDecimalFormatSampleLabel;
        private TextBox complexLabelDecimalFormatTextBox;
        private Label complexLabelDecimalFormatLabel;
        private Panel complexLabelHideIdenticalPanel;
        private RadioButton complexLabelHideIdenticalNoRadioButton;
        private RadioButton complexLabelHideIdenticalYesRadioButton;
        private Label complexLabelHideIdenticalLabel;
        private Panel complexLabelHideHeightsPanel;
        private RadioButton complexLabelHideHeightsNoRadioButton;
        private RadioButton complexLabelHideHeightsYesRadioButton;
        private Label complexLabelSeparationCharLabel;
        private TextBox complexLabelSeparationCharTextBox;
    }
}
