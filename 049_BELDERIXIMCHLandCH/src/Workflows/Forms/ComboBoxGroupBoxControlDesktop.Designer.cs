namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
    partial class ComboBoxGroupBoxControlDesktop
    {
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> Required method for designer support - do not modify the contents of this method with the code editor. </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboBoxGroupBoxControlDesktop));
			this.groupBoxTitle = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
			this.comboBoxValues = new System.Windows.Forms.ComboBox();
			this.lblTitle = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
			this.groupBoxTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxTitle
			// 
			resources.ApplyResources(this.groupBoxTitle, "groupBoxTitle");
			this.groupBoxTitle.Controls.Add(this.comboBoxValues);
			this.groupBoxTitle.Controls.Add(this.lblTitle);
			this.groupBoxTitle.Name = "groupBoxTitle";
			this.groupBoxTitle.TabStop = false;
			// 
			// comboBoxValues
			// 
			resources.ApplyResources(this.comboBoxValues, "comboBoxValues");
			this.comboBoxValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxValues.FormattingEnabled = true;
			this.comboBoxValues.Name = "comboBoxValues";
			this.comboBoxValues.SelectionChangeCommitted += new System.EventHandler(this.comboBoxValues_SelectionChangeCommitted);
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			// 
			// ComboBoxGroupBoxControlDesktop
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.groupBoxTitle);
			this.Name = "ComboBoxGroupBoxControlDesktop";
			this.Load += new System.EventHandler(this.ComboBoxGroupBoxControlDesktop_Load);
			this.groupBoxTitle.ResumeLayout(false);
			this.groupBoxTitle.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox groupBoxTitle;
        private System.Windows.Forms.ComboBox comboBoxValues;
		private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel lblTitle;
    }
}
