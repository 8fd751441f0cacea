namespace BELDERIX.IM.CH.Streetmanagement.Workflows.Forms
{
    partial class WorkflowCreateSignalDetail
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbxSearch = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox(true, null);
            this.lblTitle = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.btnDigitize = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.lblSearch = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.tvItems = new System.Windows.Forms.TreeView();
            this.coboLocation = new System.Windows.Forms.ComboBox();
            this.lblPosition = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            this.btnMapSelect = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            this.SuspendLayout();
            // 
            // tbxSearch
            // 
            this.tbxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxSearch.Location = new System.Drawing.Point(13, 116);
            this.tbxSearch.Name = "tbxSearch";
            this.tbxSearch.Size = new System.Drawing.Size(215, 20);
            this.tbxSearch.TabIndex = 1;
            this.tbxSearch.TextChanged += new System.EventHandler(this.tbxSearch_TextChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(10, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(129, 13);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Signal-Detail digitalisieren:";
            // 
            // btnDigitize
            // 
            this.btnDigitize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDigitize.Location = new System.Drawing.Point(135, 465);
            this.btnDigitize.Name = "btnDigitize";
            this.btnDigitize.Size = new System.Drawing.Size(93, 23);
            this.btnDigitize.TabIndex = 3;
            this.btnDigitize.Text = "Digitalisieren";
            this.btnDigitize.UseVisualStyleBackColor = true;
            this.btnDigitize.Click += new System.EventHandler(this.btnDigitize_Click);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(10, 92);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(47, 13);
            this.lblSearch.TabIndex = 4;
            this.lblSearch.Text = "Suchen:";
            // 
            // tvItems
            // 
            this.tvItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvItems.Location = new System.Drawing.Point(13, 142);
            this.tvItems.Name = "tvItems";
            this.tvItems.Size = new System.Drawing.Size(215, 317);
            this.tvItems.TabIndex = 5;
            // 
            // coboLocation
            // 
            this.coboLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.coboLocation.FormattingEnabled = true;
            this.coboLocation.Location = new System.Drawing.Point(13, 60);
            this.coboLocation.Name = "coboLocation";
            this.coboLocation.Size = new System.Drawing.Size(175, 24);
            this.coboLocation.TabIndex = 6;
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(13, 36);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(50, 13);
            this.lblPosition.TabIndex = 7;
            this.lblPosition.Text = "Standort:";
            // 
            // btnMapSelect
            // 
            this.btnMapSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMapSelect.Location = new System.Drawing.Point(196, 60);
            this.btnMapSelect.Name = "btnMapSelect";
            this.btnMapSelect.Size = new System.Drawing.Size(32, 24);
            this.btnMapSelect.TabIndex = 9;
            this.btnMapSelect.UseVisualStyleBackColor = true;
            this.btnMapSelect.Click += new System.EventHandler(this.btnMapSelect_Click);
            // 
            // WorkflowCreateSignalDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnMapSelect);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.coboLocation);
            this.Controls.Add(this.tvItems);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.btnDigitize);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tbxSearch);
            this.Name = "WorkflowCreateSignalDetail";
            this.Size = new System.Drawing.Size(250, 501);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel lblTitle;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel lblSearch;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox tbxSearch;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton btnDigitize;
        private System.Windows.Forms.TreeView tvItems;
        private System.Windows.Forms.ComboBox coboLocation;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel lblPosition;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton btnMapSelect;
    }
}
