using System;
using System.Windows.Forms;
using System.ComponentModel;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Data.Sys;

using AcMapThemeUtilMgd;

namespace BELDERIX.IM.JobTools.JobCreator
{
    partial class CreateJobsForm
    {
        private System.ComponentModel.IContainer components = null;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel LblJobName;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox TxtJobName;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel LblJobComment;
        private System.Windows.Forms.RichTextBox TxtComment;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton BtnCreate;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton BtnExit;
        private CheckedListBox ChkLstDocuments;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel LblDocuments;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel LblTemplate;
        private ComboBox CmBJobTemplates;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox GrpBxJobSettings;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox GrpBxDocumentSettings;
		private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcmapThemedCheckBox ChkBxDocuments;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateJobsForm));
			this.LblJobName = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
			this.TxtJobName = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox(true, null);
			this.LblJobComment = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
			this.TxtComment = new System.Windows.Forms.RichTextBox();
			this.BtnCreate = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
			this.BtnExit = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
			this.ChkLstDocuments = new System.Windows.Forms.CheckedListBox();
			this.LblDocuments = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
			this.LblTemplate = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
			this.CmBJobTemplates = new System.Windows.Forms.ComboBox();
			this.GrpBxJobSettings = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
			this.GrpBxDocumentSettings = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
			this.ChkBxDocuments = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcmapThemedCheckBox();
			this.GrpBxJobSettings.SuspendLayout();
			this.GrpBxDocumentSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// LblJobName
			// 
			resources.ApplyResources(this.LblJobName, "LblJobName");
			this.LblJobName.Name = "LblJobName";
			// 
			// TxtJobName
			// 
			resources.ApplyResources(this.TxtJobName, "TxtJobName");
			this.TxtJobName.Name = "TxtJobName";
			this.TxtJobName.Validating += new System.ComponentModel.CancelEventHandler(this.TxtJobName_Validating);
			// 
			// LblJobComment
			// 
			resources.ApplyResources(this.LblJobComment, "LblJobComment");
			this.LblJobComment.Name = "LblJobComment";
			// 
			// TxtComment
			// 
			resources.ApplyResources(this.TxtComment, "TxtComment");
			this.TxtComment.Name = "TxtComment";
			// 
			// BtnCreate
			// 
			resources.ApplyResources(this.BtnCreate, "BtnCreate");
			this.BtnCreate.Name = "BtnCreate";
			this.BtnCreate.UseVisualStyleBackColor = true;
			this.BtnCreate.Click += new System.EventHandler(this.BtnCreate_Click);
			// 
			// BtnExit
			// 
			resources.ApplyResources(this.BtnExit, "BtnExit");
			this.BtnExit.Name = "BtnExit";
			this.BtnExit.UseVisualStyleBackColor = true;
			this.BtnExit.Click += new System.EventHandler(this.BtnExit_Click);
			// 
			// ChkLstDocuments
			// 
			resources.ApplyResources(this.ChkLstDocuments, "ChkLstDocuments");
			this.ChkLstDocuments.FormattingEnabled = true;
			this.ChkLstDocuments.Name = "ChkLstDocuments";
			// 
			// LblDocuments
			// 
			resources.ApplyResources(this.LblDocuments, "LblDocuments");
			this.LblDocuments.Name = "LblDocuments";
			// 
			// LblTemplate
			// 
			resources.ApplyResources(this.LblTemplate, "LblTemplate");
			this.LblTemplate.Name = "LblTemplate";
			// 
			// CmBJobTemplates
			// 
			resources.ApplyResources(this.CmBJobTemplates, "CmBJobTemplates");
			this.CmBJobTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmBJobTemplates.FormattingEnabled = true;
			this.CmBJobTemplates.Name = "CmBJobTemplates";
			// 
			// GrpBxJobSettings
			// 
			resources.ApplyResources(this.GrpBxJobSettings, "GrpBxJobSettings");
			this.GrpBxJobSettings.Controls.Add(this.TxtJobName);
			this.GrpBxJobSettings.Controls.Add(this.LblJobName);
			this.GrpBxJobSettings.Controls.Add(this.LblJobComment);
			this.GrpBxJobSettings.Controls.Add(this.TxtComment);
			this.GrpBxJobSettings.Name = "GrpBxJobSettings";
			this.GrpBxJobSettings.TabStop = false;
			// 
			// GrpBxDocumentSettings
			// 
			resources.ApplyResources(this.GrpBxDocumentSettings, "GrpBxDocumentSettings");
			this.GrpBxDocumentSettings.Controls.Add(this.ChkBxDocuments);
			this.GrpBxDocumentSettings.Controls.Add(this.LblDocuments);
			this.GrpBxDocumentSettings.Controls.Add(this.ChkLstDocuments);
			this.GrpBxDocumentSettings.Controls.Add(this.CmBJobTemplates);
			this.GrpBxDocumentSettings.Controls.Add(this.LblTemplate);
			this.GrpBxDocumentSettings.Name = "GrpBxDocumentSettings";
			this.GrpBxDocumentSettings.TabStop = false;
			// 
			// ChkBxDocuments
			// 
			resources.ApplyResources(this.ChkBxDocuments, "ChkBxDocuments");
			this.ChkBxDocuments.Name = "ChkBxDocuments";
			this.ChkBxDocuments.UseVisualStyleBackColor = true;
			this.ChkBxDocuments.CheckedChanged += new System.EventHandler(this.ChkBxDocuments_CheckedChanged);
			// 
			// CreateJobsForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.GrpBxDocumentSettings);
			this.Controls.Add(this.GrpBxJobSettings);
			this.Controls.Add(this.BtnExit);
			this.Controls.Add(this.BtnCreate);
			this.Name = "CreateJobsForm";
			this.GrpBxJobSettings.ResumeLayout(false);
			this.GrpBxJobSettings.PerformLayout();
			this.GrpBxDocumentSettings.ResumeLayout(false);
			this.GrpBxDocumentSettings.PerformLayout();
			this.ResumeLayout(false);
		}
    }
}
