/*
 * Provides a document option page that shows and stores per-document settings: the job map
 * renderer config file path, the EGRID prefix and number range, and the AVGBS sender name. Values
 * are read from the document settings when the page is first activated and written back on unload
 * unless the unload is cancelled. The EGRID fields are locked and never written back. The sender
 * name is editable and saved only when the document's DM codes contain "3.3.2" and IsAdminUser is
 * set. A second small class provides a writeable report option page with its own menu title.
 */
using System;
using System.Drawing;
using System.Security;
using BELDERIX.IM.API;
using BELDERIX.IM.API.ReportPlugIn;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.ImageResources.Tiff;
using System.IO;

namespace BELDERIX.LM.SG.Kantonskit.Options
{
	public class DocOptionsKKSettings : Autodesk.Map.IM.Forms.Desktop.DocumentOptionPage
	{
		/// <summary>
		/// Page caption, set on Load.
		/// </summary>
		private const string MenueTitle		 = "KK: Einstellungen";

		/// <summary>
		/// Settings section names under which the keys of each group are read and written.
		/// </summary>
		private const string ItemThemaJobMap = "AC_JOBMAPRENDERER";
		private const string ItemThemaAVGBS	 = "AVGBS";
		private const string ItemThemaEGRID = "AUTODESK.LANDCH.EGRID";


		/// <summary>
		/// Decides whether the AVGBS sender box is editable and saved. It ends up false for guest
		/// users and true for all others, and keeps its default false if the connection check
		/// throws before it is set.
		/// </summary>
		private bool IsAdminUser;


		#region components

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox piBo_Banner;
		private System.Windows.Forms.GroupBox grBo_JobMapRenderer;
		private System.Windows.Forms.Label lbl_JobMap_Repository;
		private System.Windows.Forms.TextBox txtBo_JobMap_Path;
		private System.Windows.Forms.GroupBox grBo_EGRID_Prefix;
		private System.Windows.Forms.Label lbl_EGRID_Show;
		private System.Windows.Forms.TextBox txBo_EGRID_Prefix;
		private System.Windows.Forms.GroupBox grBo_AVGBS_Sender;
		private System.Windows.Forms.Label lbl_AVGBS_Sender;
		private System.Windows.Forms.TextBox txBo_AVGBS_Sender;
		private System.Windows.Forms.Label lbl_EGRID_max;
		private System.Windows.Forms.TextBox txBo_EGRID_min;
		private System.Windows.Forms.TextBox txBo_EGRID_max;
		private System.Windows.Forms.Label lbl_EGRID_Prefix;
		private System.Windows.Forms.Label lbl_EGRID_min;
		private System.Windows.Forms.Label lbl_dialog_title;
		private System.Windows.Forms.Button btn_ChoosJMRFile;
		private System.Windows.Forms.OpenFileDialog opFileDia_ChooseJobMapRenderer;


		#endregion


		public DocOptionsKKSettings()
		{
			InitializeComponent();

			// Hi-DPI Support
			AutoScaleDimensions = new SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			// Layout is performed again after switching to DPI scaling so the controls pick up the
			// new scale.
			PerformLayout();

			// Values are read only on first activation, so later activations keep whatever the
			// user typed, and Unload writes them back.
			Unload				+= new  Autodesk.Map.IM.Forms.Events.UnloadEventHandler(DocumentOptionPage_Unload);
			Load				+= new  System.EventHandler(DocumentOptionPage_Load);
			ActivatedFirstTime	+= new System.EventHandler(DocumentOptionPage_ActivatedFirstTime);

			try
			{
				if (Application.Connection.IsGuestUser)
				{
					IsAdminUser = true;
				}

				if (! Application.Connection.IsGuestUser)
				{
					IsAdminUser = true;
				}
				else
				{
					IsAdminUser = false;
				}
			}
			catch(Exception)
			{
				// do nothing
			}
		}


		#region event handlers
		// ============================================================================================================================

		private void DocumentOptionPage_Load(object sender, System.EventArgs e)
		{
			this.Text			=	MenueTitle;

			piBo_Banner.Image	=	EmbResHelper.GetLogoSmallBitmap();

			btn_ChoosJMRFile.Image = TiffFactory.GetImage(TiffNames.ODSettingsPath, true, false);
		}


		private void DocumentOptionPage_ActivatedFirstTime(object sender, EventArgs e)
		{
			// AccurBatch JobMapRendering
			txtBo_JobMap_Path.Text	= Document.Settings.ReadString(ItemThemaJobMap,		"JMRCONFIGFILE", Autodesk.Map.IM.Settings.Dependency.ByDocument);
			
			// Autodesk EGRID
			txBo_EGRID_Prefix.Text	= Document.Settings.ReadString(ItemThemaEGRID,		"PREFIX", Autodesk.Map.IM.Settings.Dependency.ByDocument);
			txBo_EGRID_min.Text		= Document.Settings.ReadString(ItemThemaEGRID,		"MINRANGE", Autodesk.Map.IM.Settings.Dependency.ByDocument);
			txBo_EGRID_max.Text		= Document.Settings.ReadString(ItemThemaEGRID,		"MAXRANGE", Autodesk.Map.IM.Settings.Dependency.ByDocument);
			// The EGRID values are shown but locked, and Unload never writes them back.
			txBo_EGRID_Prefix.Enabled	= false;
			txBo_EGRID_min.Enabled		= false;
			txBo_EGRID_max.Enabled		= false;

			// AVGBS
			if (Document.DMCodes.IndexOf("3.3.2") >= 0)
			{
				txBo_AVGBS_Sender.Text		= Document.Settings.ReadString(ItemThemaAVGBS,		"SENDERNAME", Autodesk.Map.IM.Settings.Dependency.ByDocument);

				// Only admin users may edit the sender name.
				if (! IsAdminUser) 
				{
					txBo_AVGBS_Sender.Enabled = false;
				}
				else if (IsAdminUser)
				{
					txBo_AVGBS_Sender.Enabled = true;
				}
			}
			else
			{
				txBo_AVGBS_Sender.Enabled = false;
				txBo_AVGBS_Sender.Text	  = "AVGBS-Erweiterung nicht aktiviert";
			}
		}


		private void DocumentOptionPage_Reset(object sender, System.EventArgs e)
		{
		}


		private void DocumentOptionPage_Unload(object sender, Autodesk.Map.IM.Forms.Events.CancelEventArgs e)
		{
			// A cancelled unload writes nothing. The job map path is written on every other
			// unload, even when it is empty. The sender name is written only under the same DM
			// code and admin condition used when reading, so the notice text is never stored.
			if (e.Cancel == false)
			{
				// AccurBatch JobMapRendering
				Document.Settings.Write(ItemThemaJobMap,	"JMRCONFIGFILE", Autodesk.Map.IM.Settings.Dependency.ByDocument, txtBo_JobMap_Path.Text);

				// AVGBS
				if (Document.DMCodes.IndexOf("3.3.2") >= 0 && (IsAdminUser))
				{
					Document.Settings.Write(ItemThemaAVGBS,	"SENDERNAME", Autodesk.Map.IM.Settings.Dependency.ByDocument, txBo_AVGBS_Sender.Text);
				}
			}		
		}
		

		private void btn_ChoosJMRFile_Click(object sender, EventArgs e)
		{
			// The start folder falls back to a fixed default. When a path is set, its folder is
			// everything before the last backslash, so x\y\file.xml gives x\y. A path without a
			// backslash makes LastIndexOf return -1, Substring throws, and the default is used.
			string sInitialDir = @"C:\Temp";

			if (txtBo_JobMap_Path.Text != String.Empty)
			{
				string sFullFileName = txtBo_JobMap_Path.Text;
			
				try
				{
					sInitialDir = sFullFileName.Substring(0,sFullFileName.LastIndexOf("\\"));
				}
				catch
				{
					sInitialDir = @"C:\Temp";
				}
			}

			// If the folder does not exist, the file dialog opens on the desktop instead.
			if (Directory.Exists(sInitialDir))
			{
				opFileDia_ChooseJobMapRenderer.InitialDirectory = sInitialDir;
			}
			else
			{
				opFileDia_ChooseJobMapRenderer.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			}

			// Cancelling the file dialog leaves the path unchanged.
			if (opFileDia_ChooseJobMapRenderer.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				txtBo_JobMap_Path.Text = opFileDia_ChooseJobMapRenderer.FileName;
			}
		}
		// ============================================================================================================================
		#endregion



		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocOptionsKKSettings));
			this.piBo_Banner = new System.Windows.Forms.PictureBox();
			this.grBo_JobMapRenderer = new System.Windows.Forms.GroupBox();
			this.btn_ChoosJMRFile = new System.Windows.Forms.Button();
			this.txtBo_JobMap_Path = new System.Windows.Forms.TextBox();
			this.lbl_JobMap_Repository = new System.Windows.Forms.Label();
			this.grBo_EGRID_Prefix = new System.Windows.Forms.GroupBox();
			this.txBo_EGRID_max = new System.Windows.Forms.TextBox();
			this.lbl_EGRID_Show = new System.Windows.Forms.Label();
			this.txBo_EGRID_Prefix = new System.Windows.Forms.TextBox();
			this.lbl_EGRID_max = new System.Windows.Forms.Label();
			this.txBo_EGRID_min = new System.Windows.Forms.TextBox();
			this.lbl_EGRID_Prefix = new System.Windows.Forms.Label();
			this.lbl_EGRID_min = new System.Windows.Forms.Label();
			this.grBo_AVGBS_Sender = new System.Windows.Forms.GroupBox();
			this.lbl_AVGBS_Sender = new System.Windows.Forms.Label();
			this.txBo_AVGBS_Sender = new System.Windows.Forms.TextBox();
			this.lbl_dialog_title = new System.Windows.Forms.Label();
			this.opFileDia_ChooseJobMapRenderer = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).BeginInit();
			this.grBo_JobMapRenderer.SuspendLayout();
			this.grBo_EGRID_Prefix.SuspendLayout();
			this.grBo_AVGBS_Sender.SuspendLayout();
			this.SuspendLayout();
			// 
			// piBo_Banner
			// 
			resources.ApplyResources(this.piBo_Banner, "piBo_Banner");
			this.piBo_Banner.Name = "piBo_Banner";
			this.piBo_Banner.TabStop = false;
			// 
			// grBo_JobMapRenderer
			// 
			this.grBo_JobMapRenderer.Controls.Add(this.btn_ChoosJMRFile);
			this.grBo_JobMapRenderer.Controls.Add(this.txtBo_JobMap_Path);
			this.grBo_JobMapRenderer.Controls.Add(this.lbl_JobMap_Repository);
			resources.ApplyResources(this.grBo_JobMapRenderer, "grBo_JobMapRenderer");
			this.grBo_JobMapRenderer.Name = "grBo_JobMapRenderer";
			this.grBo_JobMapRenderer.TabStop = false;
			// 
			// btn_ChoosJMRFile
			// 
			resources.ApplyResources(this.btn_ChoosJMRFile, "btn_ChoosJMRFile");
			this.btn_ChoosJMRFile.Name = "btn_ChoosJMRFile";
			this.btn_ChoosJMRFile.UseVisualStyleBackColor = true;
			this.btn_ChoosJMRFile.Click += new System.EventHandler(this.btn_ChoosJMRFile_Click);
			// 
			// txtBo_JobMap_Path
			// 
			resources.ApplyResources(this.txtBo_JobMap_Path, "txtBo_JobMap_Path");
			this.txtBo_JobMap_Path.Name = "txtBo_JobMap_Path";
			// 
			// lbl_JobMap_Repository
			// 
			resources.ApplyResources(this.lbl_JobMap_Repository, "lbl_JobMap_Repository");
			this.lbl_JobMap_Repository.Name = "lbl_JobMap_Repository";
			// 
			// grBo_EGRID_Prefix
			// 
			this.grBo_EGRID_Prefix.Controls.Add(this.txBo_EGRID_max);
			this.grBo_EGRID_Prefix.Controls.Add(this.lbl_EGRID_Show);
			this.grBo_EGRID_Prefix.Controls.Add(this.txBo_EGRID_Prefix);
			this.grBo_EGRID_Prefix.Controls.Add(this.lbl_EGRID_max);
			this.grBo_EGRID_Prefix.Controls.Add(this.txBo_EGRID_min);
			this.grBo_EGRID_Prefix.Controls.Add(this.lbl_EGRID_Prefix);
			this.grBo_EGRID_Prefix.Controls.Add(this.lbl_EGRID_min);
			resources.ApplyResources(this.grBo_EGRID_Prefix, "grBo_EGRID_Prefix");
			this.grBo_EGRID_Prefix.Name = "grBo_EGRID_Prefix";
			this.grBo_EGRID_Prefix.TabStop = false;
			// 
			// txBo_EGRID_max
			// 
			resources.ApplyResources(this.txBo_EGRID_max, "txBo_EGRID_max");
			this.txBo_EGRID_max.Name = "txBo_EGRID_max";
			// 
			// lbl_EGRID_Show
			// 
			resources.ApplyResources(this.lbl_EGRID_Show, "lbl_EGRID_Show");
			this.lbl_EGRID_Show.Name = "lbl_EGRID_Show";
			// 
			// txBo_EGRID_Prefix
			// 
			resources.ApplyResources(this.txBo_EGRID_Prefix, "txBo_EGRID_Prefix");
			this.txBo_EGRID_Prefix.Name = "txBo_EGRID_Prefix";
			// 
			// lbl_EGRID_max
			// 
			resources.ApplyResources(this.lbl_EGRID_max, "lbl_EGRID_max");
			this.lbl_EGRID_max.Name = "lbl_EGRID_max";
			// 
			// txBo_EGRID_min
			// 
			resources.ApplyResources(this.txBo_EGRID_min, "txBo_EGRID_min");
			this.txBo_EGRID_min.Name = "txBo_EGRID_min";
			// 
			// lbl_EGRID_Prefix
			// 
			resources.ApplyResources(this.lbl_EGRID_Prefix, "lbl_EGRID_Prefix");
			this.lbl_EGRID_Prefix.Name = "lbl_EGRID_Prefix";
			// 
			// lbl_EGRID_min
			// 
			resources.ApplyResources(this.lbl_EGRID_min, "lbl_EGRID_min");
			this.lbl_EGRID_min.Name = "lbl_EGRID_min";
			// 
			// grBo_AVGBS_Sender
			// 
			this.grBo_AVGBS_Sender.Controls.Add(this.lbl_AVGBS_Sender);
			this.grBo_AVGBS_Sender.Controls.Add(this.txBo_AVGBS_Sender);
			resources.ApplyResources(this.grBo_AVGBS_Sender, "grBo_AVGBS_Sender");
			this.grBo_AVGBS_Sender.Name = "grBo_AVGBS_Sender";
			this.grBo_AVGBS_Sender.TabStop = false;
			// 
			// lbl_AVGBS_Sender
			// 
			resources.ApplyResources(this.lbl_AVGBS_Sender, "lbl_AVGBS_Sender");
			this.lbl_AVGBS_Sender.Name = "lbl_AVGBS_Sender";
			// 
			// txBo_AVGBS_Sender
			// 
			resources.ApplyResources(this.txBo_AVGBS_Sender, "txBo_AVGBS_Sender");
			this.txBo_AVGBS_Sender.Name = "txBo_AVGBS_Sender";
			// 
			// lbl_dialog_title
			// 
			resources.ApplyResources(this.lbl_dialog_title, "lbl_dialog_title");
			this.lbl_dialog_title.ForeColor = System.Drawing.Color.DarkTurquoise;
			this.lbl_dialog_title.Name = "lbl_dialog_title";
			// 
			// opFileDia_ChooseJobMapRenderer
			// 
			resources.ApplyResources(this.opFileDia_ChooseJobMapRenderer, "opFileDia_ChooseJobMapRenderer");
			// 
			// DocOptionsKKSettings
			// 
			this.Controls.Add(this.piBo_Banner);
			this.Controls.Add(this.grBo_JobMapRenderer);
			this.Controls.Add(this.grBo_AVGBS_Sender);
			this.Controls.Add(this.grBo_EGRID_Prefix);
			this.Controls.Add(this.lbl_dialog_title);
			this.Name = "DocOptionsKKSettings";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.DocumentOptionPage_Load);
			((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).EndInit();
			this.grBo_JobMapRenderer.ResumeLayout(false);
			this.grBo_JobMapRenderer.PerformLayout();
			this.grBo_EGRID_Prefix.ResumeLayout(false);
			this.grBo_EGRID_Prefix.PerformLayout();
			this.grBo_AVGBS_Sender.ResumeLayout(false);
			this.grBo_AVGBS_Sender.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}

	/// <summary>
	/// A report option page that sets its menu title and marks itself writeable once the base
	/// initialisation has run.
	/// </summary>
	internal class OptionPageReport:	GBReportOptionPage
	{
		public override void OnInitPage()
		{
			base.OnInitPage ();

			MenuTitle = "KK: Berichsteeinstellungen";
			IsWriteable = true;
		}
	}
}
