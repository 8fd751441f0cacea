namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
	partial class GenericTextInputControlDesktop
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericTextInputControlDesktop));
			this.groupBoxTitle = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
			this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.groupBoxTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxTitle
			// 
			resources.ApplyResources(this.groupBoxTitle, "groupBoxTitle");
			this.groupBoxTitle.Controls.Add(this.layoutPanel);
			this.groupBoxTitle.Name = "groupBoxTitle";
			this.groupBoxTitle.TabStop = false;
			// 
			// layoutPanel
			// 
			resources.ApplyResources(this.layoutPanel, "layoutPanel");
			this.layoutPanel.Name = "layoutPanel";
			// 
			// GenericTextInputControlDesktop
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.groupBoxTitle);
			this.Name = "GenericTextInputControlDesktop";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.GenericTextInputControlDesktop_Load);
			this.groupBoxTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary> This panel contains the groupbox.
		/// To change the Title, see GroupBoxTitle."Text". </summary>
		protected Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox groupBoxTitle;
		private System.Windows.Forms.TableLayoutPanel layoutPanel;
	}
}
