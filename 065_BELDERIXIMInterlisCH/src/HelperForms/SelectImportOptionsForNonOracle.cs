/*
 * Dialog where the user picks whether forms are imported and whether they are locked. On OK, the
 * choices are written onto the controller passed to the constructor. The lock box is enabled only
 * while the import box is checked, and every change to the import box unchecks it. OK also resets
 * the controller's model type to none and sets an OK dialog result.
 */
using Autodesk.Map.IM.Forms;

using Autodesk.Map.IM.Workflows;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;


namespace BELDERIX.IM.InterlisCH.HelperForms
{
    public class SelectImportOptionsForNonOracle : Form
    {
        
        private SelectImportOptionsController impOptCtr;
        private IContainer components;
        private Label lbl_InfoText;
        private GroupBox grBo_InterlisConf;
        private GroupBox grBo_FormsImport;
        private Button btn_OK;
        private CheckBox chBo_FormsSetLocked;
        private CheckBox chBo_FormsImport;
        private Label label1;

        public SelectImportOptionsForNonOracle(SelectImportOptionsController _impOptCtr)
        {
            // The import box is set checked before its change handler is attached, so the handler
            // does not run here, and the lock box starts enabled and unchecked.
            this.InitializeComponent();
            this.impOptCtr = _impOptCtr;
        }



        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Always reset, since this dialog offers no model choice.
            impOptCtr.ILImodelType = ILImodelType.none;

            // Flags follow the boxes, so a true value left on the controller from earlier is
            // cleared when the box is unchecked.
            impOptCtr.FormsImport = chBo_FormsImport.Checked;
            impOptCtr.FormsSetLocked = chBo_FormsSetLocked.Checked;
                        
            // Setting DialogResult on a form shown with ShowDialog closes it.
            this.DialogResult = DialogResult.OK;
        }

        private void chBo_FormsImport_CheckedChanged(object sender, EventArgs e)
        {
            if (chBo_FormsImport.Checked) 
            {
                chBo_FormsSetLocked.Checked = false;
                chBo_FormsSetLocked.Enabled = true;
            }
            else if (!chBo_FormsImport.Checked)
            {
                chBo_FormsSetLocked.Checked = false;
                chBo_FormsSetLocked.Enabled = false;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectImportOptionsForNonOracle));
            this.lbl_InfoText = new System.Windows.Forms.Label();
            this.grBo_InterlisConf = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grBo_FormsImport = new System.Windows.Forms.GroupBox();
            this.chBo_FormsSetLocked = new System.Windows.Forms.CheckBox();
            this.chBo_FormsImport = new System.Windows.Forms.CheckBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.grBo_InterlisConf.SuspendLayout();
            this.grBo_FormsImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_InfoText
            // 
            resources.ApplyResources(this.lbl_InfoText, "lbl_InfoText");
            this.lbl_InfoText.Name = "lbl_InfoText";
            // 
            // grBo_InterlisConf
            // 
            this.grBo_InterlisConf.Controls.Add(this.label1);
            resources.ApplyResources(this.grBo_InterlisConf, "grBo_InterlisConf");
            this.grBo_InterlisConf.Name = "grBo_InterlisConf";
            this.grBo_InterlisConf.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // grBo_FormsImport
            // 
            this.grBo_FormsImport.Controls.Add(this.chBo_FormsSetLocked);
            this.grBo_FormsImport.Controls.Add(this.chBo_FormsImport);
            resources.ApplyResources(this.grBo_FormsImport, "grBo_FormsImport");
            this.grBo_FormsImport.Name = "grBo_FormsImport";
            this.grBo_FormsImport.TabStop = false;
            // 
            // chBo_FormsSetLocked
            // 
            resources.ApplyResources(this.chBo_FormsSetLocked, "chBo_FormsSetLocked");
            this.chBo_FormsSetLocked.Name = "chBo_FormsSetLocked";
            this.chBo_FormsSetLocked.UseVisualStyleBackColor = true;
            // 
            // chBo_FormsImport
            // 
            resources.ApplyResources(this.chBo_FormsImport, "chBo_FormsImport");
            this.chBo_FormsImport.Checked = true;
            this.chBo_FormsImport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBo_FormsImport.Name = "chBo_FormsImport";
            this.chBo_FormsImport.UseVisualStyleBackColor = true;
            this.chBo_FormsImport.CheckedChanged += new System.EventHandler(this.chBo_FormsImport_CheckedChanged);
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // SelectImportOptionsForNonOracle
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.grBo_FormsImport);
            this.Controls.Add(this.grBo_InterlisConf);
            this.Controls.Add(this.lbl_InfoText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectImportOptionsForNonOracle";
            this.grBo_InterlisConf.ResumeLayout(false);
            this.grBo_InterlisConf.PerformLayout();
            this.grBo_FormsImport.ResumeLayout(false);
            this.grBo_FormsImport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
