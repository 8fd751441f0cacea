namespace BELDERIX.IM.CH.DistrictHeating.XmlImport
{
    partial class XmlImportForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlImportForm));
            this.GroupBoxXML = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            this.ButtonXMLSearchPath = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.TextBoxXMLFile = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox();
            this.GroupBoxLog = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            this.ButtonLogSearchPath = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.TextBoxLogFile = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox();
            this.ButtonRunImport = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.ButtonClose = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.GroupBoxXML.SuspendLayout();
            this.GroupBoxLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxXML
            // 
            this.GroupBoxXML.Controls.Add(this.ButtonXMLSearchPath);
            this.GroupBoxXML.Controls.Add(this.TextBoxXMLFile);
            resources.ApplyResources(this.GroupBoxXML, "GroupBoxXML");
            this.GroupBoxXML.Name = "GroupBoxXML";
            this.GroupBoxXML.TabStop = false;
            // 
            // ButtonXMLSearchPath
            // 
            resources.ApplyResources(this.ButtonXMLSearchPath, "ButtonXMLSearchPath");
            this.ButtonXMLSearchPath.Name = "ButtonXMLSearchPath";
            this.ButtonXMLSearchPath.UseVisualStyleBackColor = true;
            this.ButtonXMLSearchPath.Click += this.ButtonXMLSearchPath_Click;
            // 
            // TextBoxXMLFile
            // 
            resources.ApplyResources(this.TextBoxXMLFile, "TextBoxXMLFile");
            this.TextBoxXMLFile.Name = "TextBoxXMLFile";
            // 
            // GroupBoxLog
            // 
            this.GroupBoxLog.Controls.Add(this.ButtonLogSearchPath);
            this.GroupBoxLog.Controls.Add(this.TextBoxLogFile);
            resources.ApplyResources(this.GroupBoxLog, "GroupBoxLog");
            this.GroupBoxLog.Name = "GroupBoxLog";
            this.GroupBoxLog.TabStop = false;
            // 
            // ButtonLogSearchPath
            // 
            resources.ApplyResources(this.ButtonLogSearchPath, "ButtonLogSearchPath");
            this.ButtonLogSearchPath.Name = "ButtonLogSearchPath";
            this.ButtonLogSearchPath.UseVisualStyleBackColor = true;
            this.ButtonLogSearchPath.Click += this.ButtonLogSearchPath_Click;
            // 
            // TextBoxLogFile
            // 
            resources.ApplyResources(this.TextBoxLogFile, "TextBoxLogFile");
            this.TextBoxLogFile.Name = "TextBoxLogFile";
            // 
            // ButtonRunImport
            // 
            resources.ApplyResources(this.ButtonRunImport, "ButtonRunImport");
            this.ButtonRunImport.Name = "ButtonRunImport";
            this.ButtonRunImport.UseVisualStyleBackColor = true;
            this.ButtonRunImport.Click += this.ButtonRunImport_Click;
            // 
            // ButtonClose
            // 
            resources.ApplyResources(this.ButtonClose, "ButtonClose");
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.UseVisualStyleBackColor = true;
            this.ButtonClose.Click += this.ButtonClose_Click;
            // 
            // SaveFileDialog
            // 
            this.SaveFileDialog.OverwritePrompt = false;
            // 
            // XmlImportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ButtonClose);
            this.Controls.Add(this.ButtonRunImport);
            this.Controls.Add(this.GroupBoxLog);
            this.Controls.Add(this.GroupBoxXML);
            this.Name = "XmlImportForm";
            this.GroupBoxXML.ResumeLayout(false);
            this.GroupBoxXML.PerformLayout();
            this.GroupBoxLog.ResumeLayout(false);
            this.GroupBoxLog.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox GroupBoxXML;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton ButtonXMLSearchPath;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox TextBoxXMLFile;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox GroupBoxLog;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton ButtonLogSearchPath;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox TextBoxLogFile;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton ButtonRunImport;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton ButtonClose;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog;
    }
}
