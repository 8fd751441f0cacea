namespace BELDERIX.IM.CH.TbDisplayTools.Admin
{
    partial class EditForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditForm));
            this.IsDefaultCheckbox = new System.Windows.Forms.CheckBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.SymbolInstanceCaptionLabel = new System.Windows.Forms.Label();
            this.xmlTextBox = new System.Windows.Forms.TextBox();
            this.TypeCaptionLabel = new System.Windows.Forms.Label();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.NameCaptionLabel = new System.Windows.Forms.Label();
            this.refreshButton = new System.Windows.Forms.Button();
            this.fileCheckbox = new System.Windows.Forms.ComboBox();
            this.FileNameCaptionLabel = new System.Windows.Forms.Label();
            this.colorPictureBox = new System.Windows.Forms.PictureBox();
            this.ColorCaptionLabel = new System.Windows.Forms.Label();
            this.typeLabel = new System.Windows.Forms.Label();
            this.ColorCombobox = new System.Windows.Forms.ComboBox();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // IsDefaultCheckbox
            // 
            resources.ApplyResources(this.IsDefaultCheckbox, "IsDefaultCheckbox");
            this.IsDefaultCheckbox.Name = "IsDefaultCheckbox";
            this.IsDefaultCheckbox.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // SymbolInstanceCaptionLabel
            // 
            resources.ApplyResources(this.SymbolInstanceCaptionLabel, "SymbolInstanceCaptionLabel");
            this.SymbolInstanceCaptionLabel.Name = "SymbolInstanceCaptionLabel";
            // 
            // xmlTextBox
            // 
            resources.ApplyResources(this.xmlTextBox, "xmlTextBox");
            this.xmlTextBox.Name = "xmlTextBox";
            this.xmlTextBox.ReadOnly = true;
            // 
            // TypeCaptionLabel
            // 
            resources.ApplyResources(this.TypeCaptionLabel, "TypeCaptionLabel");
            this.TypeCaptionLabel.Name = "TypeCaptionLabel";
            // 
            // NameTextBox
            // 
            resources.ApplyResources(this.NameTextBox, "NameTextBox");
            this.NameTextBox.Name = "NameTextBox";
            // 
            // NameCaptionLabel
            // 
            resources.ApplyResources(this.NameCaptionLabel, "NameCaptionLabel");
            this.NameCaptionLabel.Name = "NameCaptionLabel";
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Image = global::BELDERIX.IM.CH.TbDisplayTools.Properties.Resources.gbGenRefresh16;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // fileCheckbox
            // 
            resources.ApplyResources(this.fileCheckbox, "fileCheckbox");
            this.fileCheckbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fileCheckbox.FormattingEnabled = true;
            this.fileCheckbox.Name = "fileCheckbox";
            this.fileCheckbox.SelectedIndexChanged += new System.EventHandler(this.cbxFile_SelectedIndexChanged);
            // 
            // FileNameCaptionLabel
            // 
            resources.ApplyResources(this.FileNameCaptionLabel, "FileNameCaptionLabel");
            this.FileNameCaptionLabel.Name = "FileNameCaptionLabel";
            // 
            // colorPictureBox
            // 
            this.colorPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.colorPictureBox, "colorPictureBox");
            this.colorPictureBox.Name = "colorPictureBox";
            this.colorPictureBox.TabStop = false;
            // 
            // ColorCaptionLabel
            // 
            resources.ApplyResources(this.ColorCaptionLabel, "ColorCaptionLabel");
            this.ColorCaptionLabel.Name = "ColorCaptionLabel";
            // 
            // typeLabel
            // 
            resources.ApplyResources(this.typeLabel, "typeLabel");
            this.typeLabel.Name = "typeLabel";
            // 
            // ColorCombobox
            // 
            this.ColorCombobox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ColorCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ColorCombobox.FormattingEnabled = true;
            resources.ApplyResources(this.ColorCombobox, "ColorCombobox");
            this.ColorCombobox.Name = "ColorCombobox";
            this.ColorCombobox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ColorCombobox_DrawItem);
            this.ColorCombobox.SelectedIndexChanged += new System.EventHandler(this.ColorCombobox_SelectedIndexChanged);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // EditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.ColorCombobox);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.colorPictureBox);
            this.Controls.Add(this.ColorCaptionLabel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.IsDefaultCheckbox);
            this.Controls.Add(this.fileCheckbox);
            this.Controls.Add(this.NameCaptionLabel);
            this.Controls.Add(this.FileNameCaptionLabel);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.SymbolInstanceCaptionLabel);
            this.Controls.Add(this.TypeCaptionLabel);
            this.Controls.Add(this.xmlTextBox);
            this.Name = "EditForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox IsDefaultCheckbox;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label SymbolInstanceCaptionLabel;
        private System.Windows.Forms.TextBox xmlTextBox;
        private System.Windows.Forms.Label TypeCaptionLabel;
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.Label NameCaptionLabel;
        private System.Windows.Forms.PictureBox colorPictureBox;
        private System.Windows.Forms.Label ColorCaptionLabel;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.ComboBox fileCheckbox;
        private System.Windows.Forms.Label FileNameCaptionLabel;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.ComboBox ColorCombobox;
        private System.Windows.Forms.Button cancelButton;
    }
}
