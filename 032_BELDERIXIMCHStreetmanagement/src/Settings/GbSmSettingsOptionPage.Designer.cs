using System.ComponentModel;

namespace BELDERIX.IM.CH.Streetmanagement.Settings
{
    partial class GbSmSettingsOptionPage
    {

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GbSmSettingsOptionPage));
            this.piBo_Banner = new System.Windows.Forms.PictureBox();
            this.lbl_dialog_title = new System.Windows.Forms.Label();
            this.groBo_CalcCoSection = new System.Windows.Forms.GroupBox();
            this.lbl_SetCoCalcDefault = new System.Windows.Forms.Label();
            this.coBo_SetCoSectionsCalc = new System.Windows.Forms.ComboBox();
            this.MimeRaSetToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.groBo_CreateHelpLines = new System.Windows.Forms.GroupBox();
            this.lbl_AutoCreateHelplines = new System.Windows.Forms.Label();
            this.coBo_AutoCreateHelplines = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).BeginInit();
            this.groBo_CalcCoSection.SuspendLayout();
            this.groBo_CreateHelpLines.SuspendLayout();
            this.SuspendLayout();
            // 
            // piBo_Banner
            // 
            resources.ApplyResources(this.piBo_Banner, "piBo_Banner");
            this.piBo_Banner.Name = "piBo_Banner";
            this.piBo_Banner.TabStop = false;
            // 
            // lbl_dialog_title
            // 
            resources.ApplyResources(this.lbl_dialog_title, "lbl_dialog_title");
            this.lbl_dialog_title.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.lbl_dialog_title.Name = "lbl_dialog_title";
            // 
            // groBo_CalcCoSection
            // 
            this.groBo_CalcCoSection.Controls.Add(this.lbl_SetCoCalcDefault);
            this.groBo_CalcCoSection.Controls.Add(this.coBo_SetCoSectionsCalc);
            this.groBo_CalcCoSection.ForeColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.groBo_CalcCoSection, "groBo_CalcCoSection");
            this.groBo_CalcCoSection.Name = "groBo_CalcCoSection";
            this.groBo_CalcCoSection.TabStop = false;
            // 
            // lbl_SetCoCalcDefault
            // 
            resources.ApplyResources(this.lbl_SetCoCalcDefault, "lbl_SetCoCalcDefault");
            this.lbl_SetCoCalcDefault.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_SetCoCalcDefault.Name = "lbl_SetCoCalcDefault";
            // 
            // coBo_SetCoSectionsCalc
            // 
            this.coBo_SetCoSectionsCalc.FormattingEnabled = true;
            resources.ApplyResources(this.coBo_SetCoSectionsCalc, "coBo_SetCoSectionsCalc");
            this.coBo_SetCoSectionsCalc.Name = "coBo_SetCoSectionsCalc";
            this.MimeRaSetToolTips.SetToolTip(this.coBo_SetCoSectionsCalc, resources.GetString("coBo_SetCoSectionsCalc.ToolTip"));
            // 
            // groBo_CreateHelpLines
            // 
            this.groBo_CreateHelpLines.Controls.Add(this.lbl_AutoCreateHelplines);
            this.groBo_CreateHelpLines.Controls.Add(this.coBo_AutoCreateHelplines);
            this.groBo_CreateHelpLines.ForeColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.groBo_CreateHelpLines, "groBo_CreateHelpLines");
            this.groBo_CreateHelpLines.Name = "groBo_CreateHelpLines";
            this.groBo_CreateHelpLines.TabStop = false;
            // 
            // lbl_AutoCreateHelplines
            // 
            resources.ApplyResources(this.lbl_AutoCreateHelplines, "lbl_AutoCreateHelplines");
            this.lbl_AutoCreateHelplines.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_AutoCreateHelplines.Name = "lbl_AutoCreateHelplines";
            // 
            // coBo_AutoCreateHelplines
            // 
            this.coBo_AutoCreateHelplines.FormattingEnabled = true;
            resources.ApplyResources(this.coBo_AutoCreateHelplines, "coBo_AutoCreateHelplines");
            this.coBo_AutoCreateHelplines.Name = "coBo_AutoCreateHelplines";
            this.MimeRaSetToolTips.SetToolTip(this.coBo_AutoCreateHelplines, resources.GetString("coBo_AutoCreateHelplines.ToolTip"));
            // 
            // GbSmSettingsOptionPage
            // 
            this.Controls.Add(this.groBo_CreateHelpLines);
            this.Controls.Add(this.groBo_CalcCoSection);
            this.Controls.Add(this.lbl_dialog_title);
            this.Controls.Add(this.piBo_Banner);
            this.Name = "GbSmSettingsOptionPage";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.piBo_Banner)).EndInit();
            this.groBo_CalcCoSection.ResumeLayout(false);
            this.groBo_CalcCoSection.PerformLayout();
            this.groBo_CreateHelpLines.ResumeLayout(false);
            this.groBo_CreateHelpLines.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox piBo_Banner;
        private System.Windows.Forms.Label lbl_dialog_title;
        private System.Windows.Forms.GroupBox groBo_CalcCoSection;
        private System.Windows.Forms.Label lbl_SetCoCalcDefault;
        private System.Windows.Forms.ComboBox coBo_SetCoSectionsCalc;
        private System.Windows.Forms.ToolTip MimeRaSetToolTips;
        private System.Windows.Forms.GroupBox groBo_CreateHelpLines;
        private System.Windows.Forms.Label lbl_AutoCreateHelplines;
        private System.Windows.Forms.ComboBox coBo_AutoCreateHelplines;
    }
}
