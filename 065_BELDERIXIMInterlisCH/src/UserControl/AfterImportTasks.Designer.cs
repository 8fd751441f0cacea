using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;

namespace BELDERIX.IM.InterlisCH.UserControl
{
    partial class AfterImportTasks
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ImportsGroupBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            this.ImportsTreeView = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTreeViewMgd();
            this.TasksGroupBox = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            this.TasksTreeView = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTreeViewMgd();
            this.CloseButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.RunTaskButton = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.ImportsGroupBox.SuspendLayout();
            this.TasksGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ImportsGroupBox
            // 
            this.ImportsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportsGroupBox.Controls.Add(this.ImportsTreeView);
            this.ImportsGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ImportsGroupBox.Name = "ImportsGroupBox";
            this.ImportsGroupBox.Size = new System.Drawing.Size(343, 186);
            this.ImportsGroupBox.TabIndex = 0;
            this.ImportsGroupBox.TabStop = false;
            this.ImportsGroupBox.Text = "Import auswählen";
            // 
            // ImportsTreeView
            // 
            this.ImportsTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ImportsTreeView.Location = new System.Drawing.Point(6, 19);
            this.ImportsTreeView.Name = "ImportsTreeView";
            this.ImportsTreeView.Size = new System.Drawing.Size(331, 161);
            this.ImportsTreeView.TabIndex = 0;
            // 
            // TasksGroupBox
            // 
            this.TasksGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TasksGroupBox.Controls.Add(this.TasksTreeView);
            this.TasksGroupBox.Location = new System.Drawing.Point(3, 195);
            this.TasksGroupBox.Name = "TasksGroupBox";
            this.TasksGroupBox.Size = new System.Drawing.Size(343, 203);
            this.TasksGroupBox.TabIndex = 1;
            this.TasksGroupBox.TabStop = false;
            this.TasksGroupBox.Text = "Bereinigungen auswählen";
            // 
            // TasksTreeView
            // 
            this.TasksTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TasksTreeView.Location = new System.Drawing.Point(6, 19);
            this.TasksTreeView.Name = "TasksTreeView";
            this.TasksTreeView.Size = new System.Drawing.Size(331, 178);
            this.TasksTreeView.TabIndex = 0;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Location = new System.Drawing.Point(240, 404);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(106, 23);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = "schliessen";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.Close_Click);
            // 
            // RunTaskButton
            // 
            this.RunTaskButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RunTaskButton.Location = new System.Drawing.Point(128, 404);
            this.RunTaskButton.Name = "RunTaskButton";
            this.RunTaskButton.Size = new System.Drawing.Size(106, 23);
            this.RunTaskButton.TabIndex = 3;
            this.RunTaskButton.Text = "ausführen";
            this.RunTaskButton.UseVisualStyleBackColor = true;
            this.RunTaskButton.Click += new System.EventHandler(this.RunTasks_Click);
            // 
            // AfterImportTasks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RunTaskButton);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.TasksGroupBox);
            this.Controls.Add(this.ImportsGroupBox);
            this.Name = "AfterImportTasks";
            this.Size = new System.Drawing.Size(349, 481);
            this.ImportsGroupBox.ResumeLayout(false);
            this.TasksGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private AcMapThemedGroupBox ImportsGroupBox;
        private AcMapThemedTreeViewMgd ImportsTreeView;
        private AcMapThemedGroupBox TasksGroupBox;
        private AcMapThemedTreeViewMgd TasksTreeView;
        private AcMapThemedButton RunTaskButton;
        private AcMapThemedButton CloseButton;
    }
}
