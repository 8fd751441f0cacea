/*
 * Adds a document option page for the path of a job-map-renderer config file, an EGRID prefix and
 * range, and an AVGBS sender name. All of these are user-dependent entries in Document.Settings.
 * The constructor decides isAdminUser, Load sets the banner and icon, and ActivatedFirstTime fills
 * the fields once. Unload writes the path, and the sender name when allowed, unless unloading is
 * cancelled. The EGRID fields are display-only and are never written back.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Logging;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources.Tiff;

namespace BELDERIX.LM.BE.Kantonskit.Options
{
    public class DocOptionsKKSettings : Autodesk.Map.IM.Forms.Desktop.DocumentOptionPage
    {
        //*********************************************************************************
        // Variabeln
        //*********************************************************************************

        private const string ItemThemaJobMap = "AC_JOBMAPRENDERER";
        /// <summary>
        /// Section names for Document.Settings; each read or write adds a key such as "SENDERNAME".
        /// </summary>
        private const string ItemThemaAVGBS = "AVGBS";
        private const string ItemThemaEGRID = "AUTODESK.LANDCH.EGRID";
        /// <summary>
        /// Ends up as the opposite of IsGuestUser; it stays false if reading the connection throws.
        /// </summary>
        private bool isAdminUser;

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

        public DocOptionsKKSettings()
        {
            InitializeComponent();
            // Scale window according to current resolution
            AutoScaleDimensions = new System.Drawing.SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

            PerformLayout();
            
            // Event subscription
            // Unloading event: Is triggered by registered Autodesk programs (cancable)
            Unload += new Autodesk.Map.IM.Forms.Events.UnloadEventHandler(DocumentOptionPage_Unload);
            // onload event of the control, after all controls were loaded
            Load += new EventHandler(DocumentOptionPage_Load);
            // Event, triggered once when the options page is displayed for the first time
            ActivatedFirstTime += new EventHandler(DocumentOptionPage_ActivatedFirstTime);

            try
            {
                // Taken together, the two ifs set the flag to true for non-guests and to false for
                // guests; the first assignment is always overwritten.
                if (Application.Connection.IsGuestUser)
                {
                    isAdminUser = true;
                }
                if (!Application.Connection.IsGuestUser)
                {
                    isAdminUser = true;
                }
                else
                {
                    isAdminUser = false;
                }
            }
            catch (System.Exception)
            {
            }
                                
        }

        /// <summary>
        /// OnLoad event: Is called after all controls of the dialog have been initialized
        /// </summary>
        private void DocumentOptionPage_Load(Object sender, EventArgs e)
        {
            // InitializeComponent also attaches this handler, so it runs twice per Load; it only
            // assigns the title and images.
            Text = BELDERIX.LM.BE.Kantonskit.Properties.Resources.DocOptSettingsTitle;

            piBo_Banner.Image = BELDERIX.IM.API.EmbResHelper.GetLogoSmallBitmap();

            btn_ChoosJMRFile.Image = TiffFactory.GetImage(TiffNames.TIFF_KTAT, true, false);
        }

        /// <summary>
        /// ActivatedFirstTime event: Is called exactly once when the dialog is opened
        /// </summary>
        private void DocumentOptionPage_ActivatedFirstTime(Object sender, EventArgs e)
        {
            // Read value
            string jobMapRenderer = Document.Settings.ReadString(ItemThemaJobMap, "JMRCONFIGFILE", Dependency.USER); 
            
            // Fields are filled only on first activation, so a page shown again keeps its edited
            // text instead of reloading it.
            txtBo_JobMap_Path.Text = jobMapRenderer;

            string egrid_prefix = Document.Settings.ReadString(ItemThemaEGRID, "PREFIX", Dependency.USER);
            string egrid_min = Document.Settings.ReadString(ItemThemaEGRID, "MINRANGE", Dependency.USER);
            string egrid_max = Document.Settings.ReadString(ItemThemaEGRID, "MAXRANGE", Dependency.USER);

            txBo_EGRID_Prefix.Text = egrid_prefix;
            txBo_EGRID_min.Text = egrid_min;
            txBo_EGRID_max.Text = egrid_max;

            // EGRID values are shown read-only, and Unload does not save them.
            txBo_EGRID_Prefix.Enabled = false;
            txBo_EGRID_min.Enabled = false;
            txBo_EGRID_max.Enabled = false;

            // The sender name is loaded and editable only when DMCodes contains "3.3.2", and only
            // for non-guests.
            if (Document.DMCodes.IndexOf("3.3.2") >= 0)
            {
                string avgbsSenderName = Document.Settings.ReadString(ItemThemaAVGBS, "SENDERNAME", Dependency.USER);
                txBo_AVGBS_Sender.Text = avgbsSenderName;

                if (isAdminUser == false)
                {
                    txBo_AVGBS_Sender.Enabled = false; 
                }
                else if (isAdminUser == true)
                {
                    txBo_AVGBS_Sender.Enabled = true;
                }
            }
            else
            {
                txBo_AVGBS_Sender.Enabled = false;
                // This notice text is never saved, because Unload checks the same DMCodes
                // condition.
                txBo_AVGBS_Sender.Text = "AVGBS-Erweiterung nicht aktiviert";
            }            
        }

        private void DocumentOptionPage_Reset(Object sender, EventArgs e)
        {
        }

        // Wird beim Schliessen des Dialoges ausgeführt
        /// <summary>
        /// Before unloading the dialog, values of other controls can not longer be read
        /// </summary>
        private void DocumentOptionPage_Unload(Object sender, CancelEventArgs e)
        {
            //cancel saving
            if (e.Cancel)
            {
                // A cancelled unload discards every edit on the page.
                return;
            }
                        
            // The path is written unconditionally, including an empty string.
            Document.Settings.Write(ItemThemaJobMap, "JMRCONFIGFILE", Dependency.USER, txtBo_JobMap_Path.Text);

            if (Document.DMCodes.IndexOf("3.3.2") >= 0)
            {
                if (isAdminUser == true)
                {
                    // Guests can see the sender name but it is never saved for them.
                    Document.Settings.Write(ItemThemaAVGBS, "SENDERNAME", Dependency.USER, txBo_AVGBS_Sender.Text);
                }
            }
                        
                      
            return;
        }

        /// <summary>
        /// Folderdialog Button Event
        /// </summary>
        private void btn_ChoosJMRFile_Click(object sender, EventArgs e)
        {
            // Fallback start folder, used when the current path gives no usable directory.
            string actualDirPath = @"C:\Temp";
            if (txtBo_JobMap_Path.Text != string.Empty)
            {
                string actualDirPathOrigin = txtBo_JobMap_Path.Text;
                try
                {
                    // Keeps everything before the last backslash, e.g. "X:\a\b.xml" becomes
                    // "X:\a". Text without a backslash makes Substring throw, and the catch falls
                    // back to the default folder.
                    actualDirPath = actualDirPathOrigin.Substring(0, actualDirPathOrigin.LastIndexOf(@"\"));                    
                }
                catch
                {
                    actualDirPath = @"C:\Temp";
                }                
            }
            
            // A directory that does not exist is replaced by the user's desktop.
            if (System.IO.Directory.Exists(actualDirPath) == true)
            {
                opFileDia_ChooseJobMapRenderer.InitialDirectory = actualDirPath;
            }
            else
            {                
                opFileDia_ChooseJobMapRenderer.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            // Only OK updates the text box; the new path is stored when the page unloads.
            if (opFileDia_ChooseJobMapRenderer.ShowDialog() == DialogResult.OK)
            {
                txtBo_JobMap_Path.Text = opFileDia_ChooseJobMapRenderer.FileName;
            }

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container, if one was created, before the base
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BELDERIX.LM.BE.Kantonskit.Options.DocOptionsKKSettings));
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

    }
}
