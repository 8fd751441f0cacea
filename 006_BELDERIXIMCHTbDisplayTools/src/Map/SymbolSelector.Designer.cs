namespace BELDERIX.IM.CH.TbDisplayTools.Map
{
    partial class SymbolSelector
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolSelector));
            this.cbxSymbols = new System.Windows.Forms.ComboBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.createLayerButton = new System.Windows.Forms.Button();
            this.chooseSymbolLabel = new System.Windows.Forms.Label();
            this.panelColor = new System.Windows.Forms.Panel();
            this.selectColorLabel = new System.Windows.Forms.Label();
            this.selectColorButton = new System.Windows.Forms.Button();
            this.selectColorTitelLabel = new System.Windows.Forms.Label();
            this.pbxColor = new System.Windows.Forms.PictureBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorLabel = new System.Windows.Forms.Label();
            this.panelColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxSymbols
            // 
            resources.ApplyResources(this.cbxSymbols, "cbxSymbols");
            this.cbxSymbols.FormattingEnabled = true;
            this.cbxSymbols.Name = "cbxSymbols";
            this.cbxSymbols.SelectedIndexChanged += new System.EventHandler(this.cbxSymbols_SelectedIndexChanged);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // createLayerButton
            // 
            resources.ApplyResources(this.createLayerButton, "createLayerButton");
            this.createLayerButton.Name = "createLayerButton";
            this.createLayerButton.UseVisualStyleBackColor = true;
            this.createLayerButton.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // chooseSymbolLabel
            // 
            resources.ApplyResources(this.chooseSymbolLabel, "chooseSymbolLabel");
            this.chooseSymbolLabel.Name = "chooseSymbolLabel";
            // 
            // panelColor
            // 
            resources.ApplyResources(this.panelColor, "panelColor");
            this.panelColor.Controls.Add(this.selectColorLabel);
            this.panelColor.Controls.Add(this.selectColorButton);
            this.panelColor.Controls.Add(this.selectColorTitelLabel);
            this.panelColor.Controls.Add(this.pbxColor);
            this.panelColor.Name = "panelColor";
            // 
            // selectColorLabel
            // 
            resources.ApplyResources(this.selectColorLabel, "selectColorLabel");
            this.selectColorLabel.Name = "selectColorLabel";
            // 
            // selectColorButton
            // 
            resources.ApplyResources(this.selectColorButton, "selectColorButton");
            this.selectColorButton.Name = "selectColorButton";
            this.selectColorButton.UseVisualStyleBackColor = true;
            this.selectColorButton.Click += new System.EventHandler(this.btnChooseColor_Click);
            // 
            // selectColorTitelLabel
            // 
            resources.ApplyResources(this.selectColorTitelLabel, "selectColorTitelLabel");
            this.selectColorTitelLabel.Name = "selectColorTitelLabel";
            // 
            // pbxColor
            // 
            resources.ApplyResources(this.pbxColor, "pbxColor");
            this.pbxColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbxColor.Name = "pbxColor";
            this.pbxColor.TabStop = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // errorLabel
            // 
            resources.ApplyResources(this.errorLabel, "errorLabel");
            this.errorLabel.ForeColor = System.Drawing.Color.OrangeRed;
            this.errorLabel.Name = "errorLabel";
            // 
            // SymbolSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.panelColor);
            this.Controls.Add(this.chooseSymbolLabel);
            this.Controls.Add(this.createLayerButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.cbxSymbols);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SymbolSelector";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.panelColor.ResumeLayout(false);
            this.panelColor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox cbxSymbols;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button createLayerButton;
        private System.Windows.Forms.Label chooseSymbolLabel;
        private System.Windows.Forms.Panel panelColor;
        private System.Windows.Forms.Button selectColorButton;
        private System.Windows.Forms.Label selectColorTitelLabel;
        private System.Windows.Forms.PictureBox pbxColor;
        private System.Windows.Forms.Label selectColorLabel;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label errorLabel;
    }
}
