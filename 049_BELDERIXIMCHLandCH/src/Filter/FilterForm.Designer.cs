namespace BELDERIX.IM.CH.LandCH.Filter
{
	partial class FilterForm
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterForm));
			this.nbIdentComboBox = new System.Windows.Forms.ComboBox();
			this.propertyTypeComboBox = new System.Windows.Forms.ComboBox();
			this.fromTextBox = new System.Windows.Forms.TextBox();
			this.toTextBox = new System.Windows.Forms.TextBox();
			this.fromLabel = new System.Windows.Forms.Label();
			this.toLabel = new System.Windows.Forms.Label();
			this.nbLabel = new System.Windows.Forms.Label();
			this.propertyTypeLabel = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.filterButton = new System.Windows.Forms.Button();
			this.titleLabel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// nbIdentComboBox
			// 
			resources.ApplyResources(this.nbIdentComboBox, "nbIdentComboBox");
			this.nbIdentComboBox.FormattingEnabled = true;
			this.nbIdentComboBox.Name = "nbIdentComboBox";
			// 
			// propertyTypeComboBox
			// 
			resources.ApplyResources(this.propertyTypeComboBox, "propertyTypeComboBox");
			this.propertyTypeComboBox.FormattingEnabled = true;
			this.propertyTypeComboBox.Name = "propertyTypeComboBox";
			// 
			// fromTextBox
			// 
			resources.ApplyResources(this.fromTextBox, "fromTextBox");
			this.fromTextBox.Name = "fromTextBox";
			// 
			// toTextBox
			// 
			resources.ApplyResources(this.toTextBox, "toTextBox");
			this.toTextBox.Name = "toTextBox";
			// 
			// fromLabel
			// 
			resources.ApplyResources(this.fromLabel, "fromLabel");
			this.fromLabel.BackColor = System.Drawing.Color.Transparent;
			this.fromLabel.Name = "fromLabel";
			// 
			// toLabel
			// 
			resources.ApplyResources(this.toLabel, "toLabel");
			this.toLabel.BackColor = System.Drawing.Color.Transparent;
			this.toLabel.Name = "toLabel";
			// 
			// nbLabel
			// 
			resources.ApplyResources(this.nbLabel, "nbLabel");
			this.nbLabel.Name = "nbLabel";
			// 
			// propertyTypeLabel
			// 
			resources.ApplyResources(this.propertyTypeLabel, "propertyTypeLabel");
			this.propertyTypeLabel.Name = "propertyTypeLabel";
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// filterButton
			// 
			resources.ApplyResources(this.filterButton, "filterButton");
			this.filterButton.Name = "filterButton";
			this.filterButton.UseVisualStyleBackColor = true;
			this.filterButton.Click += new System.EventHandler(this.filterButton_Click);
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, "titleLabel");
			this.titleLabel.Name = "titleLabel";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.nbLabel);
			this.panel1.Controls.Add(this.nbIdentComboBox);
			this.panel1.Controls.Add(this.propertyTypeComboBox);
			this.panel1.Controls.Add(this.propertyTypeLabel);
			this.panel1.Name = "panel1";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// FilterForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.filterButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.toLabel);
			this.Controls.Add(this.fromLabel);
			this.Controls.Add(this.toTextBox);
			this.Controls.Add(this.fromTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FilterForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ComboBox nbIdentComboBox;
		private System.Windows.Forms.ComboBox propertyTypeComboBox;
		private System.Windows.Forms.TextBox fromTextBox;
		private System.Windows.Forms.TextBox toTextBox;
		private System.Windows.Forms.Label fromLabel;
		private System.Windows.Forms.Label toLabel;
		private System.Windows.Forms.Label nbLabel;
		private System.Windows.Forms.Label propertyTypeLabel;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button filterButton;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ErrorProvider errorProvider;
	}
}
