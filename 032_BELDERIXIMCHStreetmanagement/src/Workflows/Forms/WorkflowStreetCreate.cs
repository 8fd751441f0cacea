/*
 * Builds a workflow panel holding a title label, a group of two radio buttons and a create button,
 * with text and layout taken from the control's resource file. The constructor keeps the workflow
 * support object and its document for later use.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Workflows;
using log4net;
using System.Drawing;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;

namespace BELDERIX.IM.CH.Streetmanagement.Workflows.Forms
{
    internal class WorkflowStreetCreate : UserControl
    {
        WorkflowSupport workflowSupport;
        Document mDocument;



        #region constructor
        public WorkflowStreetCreate(WorkflowSupport workflowSupport)
        {
            InitializeComponent();
            this.workflowSupport = workflowSupport;
            // Read once from workflowSupport; a null argument throws here.
            mDocument = workflowSupport.Document;
        }

        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call releases components; a finalizer run skips it.
            if (disposing && (components != null))
            {
                components.Dispose();

            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkflowStreetCreate));
            this.grBo_SelectType = new GroupBox();
            this.radBut_ChooseType = new RadioButton();
            this.radBut_ChoosType = new RadioButton();
            this.lbl_WfTitle = new Label();
            this.but_Create = new Button();
            grBo_SelectType.SuspendLayout();
            SuspendLayout();
            // 
            // grBo_SelectType
            // 
            resources.ApplyResources(this.grBo_SelectType, "grBo_SelectType");
            this.grBo_SelectType.Controls.Add(this.radBut_ChooseType);
            this.grBo_SelectType.Controls.Add(this.radBut_ChoosType);
            this.grBo_SelectType.Name = "grBo_SelectType";
            this.grBo_SelectType.TabStop = false;
            // 
            // radBut_ChooseType
            // 
            resources.ApplyResources(this.radBut_ChooseType, "radBut_ChooseType");
            this.radBut_ChooseType.Name = "radBut_ChooseType";
            this.radBut_ChooseType.TabStop = true;
            this.radBut_ChooseType.UseVisualStyleBackColor = true;
            // 
            // radBut_ChoosType
            // 
            resources.ApplyResources(this.radBut_ChoosType, "radBut_ChoosType");
            this.radBut_ChoosType.Name = "radBut_ChoosType";
            this.radBut_ChoosType.TabStop = true;
            this.radBut_ChoosType.UseVisualStyleBackColor = true;
            // 
            // lbl_WfTitle
            // 
            resources.ApplyResources(this.lbl_WfTitle, "lbl_WfTitle");
            this.lbl_WfTitle.Name = "lbl_WfTitle";
            // 
            // but_Create
            // 
            resources.ApplyResources(this.but_Create, "but_Create");
            this.but_Create.Name = "but_Create";
            this.but_Create.UseVisualStyleBackColor = true;
            // 
            // WorkflowStreetCreate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.but_Create);
            this.Controls.Add(this.lbl_WfTitle);
            this.Controls.Add(this.grBo_SelectType);
            this.Name = "WorkflowStreetCreate";
            grBo_SelectType.ResumeLayout(false);
            grBo_SelectType.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Text, position and size of these controls come from resource entries named after each
        /// control.
        /// </summary>
        private GroupBox grBo_SelectType;
        private RadioButton radBut_ChooseType;
        private RadioButton radBut_ChoosType;
        private Label lbl_WfTitle;
        private Button but_Create;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
