/*
 * Modal dialog that writes the chosen Interlis model and forms-import flags into a
 * SelectImportOptionsController passed in by the caller. Only the OK button copies the control
 * states into that controller and sets DialogResult to OK, which closes the dialog; closing it any
 * other way leaves the controller as it was. The designer code starts with LV03 and forms import
 * checked and locking unchecked. The forms-import checkbox governs whether locking can be chosen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BELDERIX.IM.InterlisCH.HelperForms
{
  /// <summary>
  /// GUI to select an Interlis2 model during the forms import.
  /// </summary>
	public class SelectImportOptions : System.Windows.Forms.Form
	{
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.Container components = null;

        // ==== owned GUI elements ====
		private System.Windows.Forms.RadioButton raBut_iliLV03;
		private System.Windows.Forms.RadioButton raBut_iliLV95;
		private System.Windows.Forms.Label lbl_InfoText;
		private System.Windows.Forms.GroupBox grBo_InterlisConf;
		private System.Windows.Forms.GroupBox grBo_FormsImport;
		private System.Windows.Forms.Button btn_OK;
		private System.Windows.Forms.CheckBox chBo_FormsSetLocked;
		private System.Windows.Forms.CheckBox chBo_FormsImport;

        /// <summary>
        /// var that corespond to class to handle the information during the import
        /// </summary>
        private SelectImportOptionsController impOptCtr;


        // ===== constructor ====

        public SelectImportOptions(SelectImportOptionsController _impOptCtr)
        {
            // The controls and their CheckedChanged and Click handlers exist only after
            // InitializeComponent. The handler is attached after the initial Checked values are
            // set, so it does not run at construction.
            InitializeComponent();
            impOptCtr = _impOptCtr;
        }


        // ==== events ====

        /// <summary>
        /// Write the defined values to the import options controller and close the window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (raBut_iliLV03.Checked == true)
            {
                impOptCtr.ILImodelType = ILImodelType.iliLV03;
            }
            else if (raBut_iliLV95.Checked == true)
            {
                impOptCtr.ILImodelType = ILImodelType.iliLV95;
            }
            else
            {
                // Reached only when neither radio button is checked, and the caller then writes no
                // model files.
                impOptCtr.ILImodelType = ILImodelType.none;
            }

            // Flags follow the boxes, so a controller reused across dialogs keeps no earlier true
            // values.
            impOptCtr.FormsImport = chBo_FormsImport.Checked;

            impOptCtr.FormsSetLocked = chBo_FormsSetLocked.Checked;

            // Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
            // return this value.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Set the available options.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chBo_FormsImport_CheckedChanged(object sender, System.EventArgs e)
        {
            // Activate "Felder sperren"
            if (chBo_FormsImport.Checked == true)
            {
                // Locking is cleared on every toggle, so it is offered unchecked whenever forms
                // import is turned on, and it cannot stay checked while forms import is off.
                chBo_FormsSetLocked.Checked = false;
                chBo_FormsSetLocked.Enabled = true;
            }
            // Deactivate "Felder sperren"
            else if (chBo_FormsImport.Checked == false)
            {
                chBo_FormsSetLocked.Checked = false;
                // The box is disabled as well as unchecked, so OK always reports FormsSetLocked as
                // false without forms import.
                chBo_FormsSetLocked.Enabled = false;
            }
        }


        // ==== dispose class ====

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectImportOptions));
            raBut_iliLV03 = new System.Windows.Forms.RadioButton();
            raBut_iliLV95 = new System.Windows.Forms.RadioButton();
            lbl_InfoText = new System.Windows.Forms.Label();
            grBo_InterlisConf = new System.Windows.Forms.GroupBox();
            grBo_FormsImport = new System.Windows.Forms.GroupBox();
            chBo_FormsSetLocked = new System.Windows.Forms.CheckBox();
            chBo_FormsImport = new System.Windows.Forms.CheckBox();
            btn_OK = new System.Windows.Forms.Button();
            grBo_InterlisConf.SuspendLayout();
            grBo_FormsImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // raBut_iliLV03
            // 
            raBut_iliLV03.AutoSize = true;
            raBut_iliLV03.Checked = true;
            raBut_iliLV03.Location = new System.Drawing.Point(6, 21);
            raBut_iliLV03.Name = "raBut_iliLV03";
            raBut_iliLV03.Size = new System.Drawing.Size(229, 17);
            raBut_iliLV03.TabIndex = 0;
            raBut_iliLV03.TabStop = true;
            raBut_iliLV03.Text = "Bezugsrahmen LV03: DM.01-AV-CH_24d.ili";
            raBut_iliLV03.UseVisualStyleBackColor = true;
            // 
            // raBut_iliLV95
            // 
            raBut_iliLV95.AutoSize = true;
            raBut_iliLV95.Location = new System.Drawing.Point(6, 44);
            raBut_iliLV95.Name = "raBut_iliLV95";
            raBut_iliLV95.Size = new System.Drawing.Size(260, 17);
            raBut_iliLV95.TabIndex = 1;
            raBut_iliLV95.TabStop = true;
            raBut_iliLV95.Text = "Bezugsrahmen LV95: DM.01-AV-CH_LV95_24d.ili";
            raBut_iliLV95.UseVisualStyleBackColor = true;
            // 
            // lbl_InfoText
            // 
            lbl_InfoText.AutoSize = true;
            lbl_InfoText.Location = new System.Drawing.Point(12, 9);
            lbl_InfoText.Name = "lbl_InfoText";
            lbl_InfoText.Size = new System.Drawing.Size(180, 13);
            lbl_InfoText.TabIndex = 3;
            lbl_InfoText.Text = "Wählen Sie die Import-Optionen aus:";
            // 
            // grBo_InterlisConf
            // 
            grBo_InterlisConf.Controls.Add(raBut_iliLV03);
            grBo_InterlisConf.Controls.Add(raBut_iliLV95);
            grBo_InterlisConf.Location = new System.Drawing.Point(12, 36);
            grBo_InterlisConf.Name = "grBo_InterlisConf";
            grBo_InterlisConf.Size = new System.Drawing.Size(448, 74);
            grBo_InterlisConf.TabIndex = 4;
            grBo_InterlisConf.TabStop = false;
            grBo_InterlisConf.Text = "Interlis-Import Konfiguration für:";
            // 
            // grBo_FormsImport
            // 
            grBo_FormsImport.Controls.Add(chBo_FormsSetLocked);
            grBo_FormsImport.Controls.Add(chBo_FormsImport);
            grBo_FormsImport.Location = new System.Drawing.Point(12, 116);
            grBo_FormsImport.Name = "grBo_FormsImport";
            grBo_FormsImport.Size = new System.Drawing.Size(448, 74);
            grBo_FormsImport.TabIndex = 5;
            grBo_FormsImport.TabStop = false;
            grBo_FormsImport.Text = "Formulare importieren:";
            // 
            // chBo_FormsSetLocked
            // 
            chBo_FormsSetLocked.AutoSize = true;
            chBo_FormsSetLocked.Location = new System.Drawing.Point(24, 44);
            chBo_FormsSetLocked.Name = "chBo_FormsSetLocked";
            chBo_FormsSetLocked.Size = new System.Drawing.Size(190, 17);
            chBo_FormsSetLocked.TabIndex = 3;
            chBo_FormsSetLocked.Text = "Alle Felder für die Eingabe sperren.";
            chBo_FormsSetLocked.UseVisualStyleBackColor = true;
            // 
            // chBo_FormsImport
            // 
            chBo_FormsImport.AutoSize = true;
            chBo_FormsImport.Checked = true;
            chBo_FormsImport.CheckState = System.Windows.Forms.CheckState.Checked;
            chBo_FormsImport.Location = new System.Drawing.Point(6, 21);
            chBo_FormsImport.Name = "chBo_FormsImport";
            chBo_FormsImport.Size = new System.Drawing.Size(172, 17);
            chBo_FormsImport.TabIndex = 2;
            chBo_FormsImport.Text = "Standard-Formulare importieren";
            chBo_FormsImport.UseVisualStyleBackColor = true;
            chBo_FormsImport.CheckedChanged += new System.EventHandler(chBo_FormsImport_CheckedChanged);
            // 
            // btn_OK
            // 
            btn_OK.Location = new System.Drawing.Point(385, 197);
            btn_OK.Name = "btn_OK";
            btn_OK.Size = new System.Drawing.Size(75, 23);
            btn_OK.TabIndex = 6;
            btn_OK.Text = "OK";
            btn_OK.UseVisualStyleBackColor = true;
            btn_OK.Click += new System.EventHandler(btn_OK_Click);
            // 
            // SelectImportOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 232);
            this.Controls.Add(btn_OK);
            this.Controls.Add(grBo_FormsImport);
            this.Controls.Add(grBo_InterlisConf);
            this.Controls.Add(lbl_InfoText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectImportOptions";
            this.Text = "InterlisCH";
            grBo_InterlisConf.ResumeLayout(false);
            grBo_InterlisConf.PerformLayout();
            grBo_FormsImport.ResumeLayout(false);
            grBo_FormsImport.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
