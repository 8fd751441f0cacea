namespace BELDERIX.IM.MAP.BOXtools.Labels.RotateLabels;

partial class DialogRotateLabels
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogRotateLabels));
        this.lblRotationInGon = new System.Windows.Forms.Label();
        this.tvSelectedLabels = new System.Windows.Forms.TreeView();
        this.btnApply = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.absoluteNumericUpDown = new System.Windows.Forms.NumericUpDown();
        this.btnRemove = new System.Windows.Forms.Button();
        this.btnAdd = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.absoluteNumericUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // lblRotationInGon
        // 
        resources.ApplyResources(this.lblRotationInGon, "lblRotationInGon");
        this.lblRotationInGon.Name = "lblRotationInGon";
        // 
        // tvSelectedLabels
        // 
        resources.ApplyResources(this.tvSelectedLabels, "tvSelectedLabels");
        this.tvSelectedLabels.Name = "tvSelectedLabels";
        // 
        // btnApply
        // 
        resources.ApplyResources(this.btnApply, "btnApply");
        this.btnApply.Name = "btnApply";
        this.btnApply.Text = BELDERIX.IM.MAP.BOXtools.Properties.Resources.DialogEditLabelDef_ApplyButtonText;
        this.btnApply.UseVisualStyleBackColor = true;
        this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
        // 
        // btnCancel
        // 
        resources.ApplyResources(this.btnCancel, "btnCancel");
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Text = BELDERIX.IM.MAP.BOXtools.Properties.Resources.DialogEditLabelDef_CancelButtonText;
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // absoluteNumericUpDown
        // 
        resources.ApplyResources(this.absoluteNumericUpDown, "absoluteNumericUpDown");
        this.absoluteNumericUpDown.Maximum = new decimal(new int[] {
        400,
        0,
        0,
        0});
        this.absoluteNumericUpDown.Minimum = new decimal(new int[] {
        400,
        0,
        0,
        -2147483648});
        this.absoluteNumericUpDown.Name = "absoluteNumericUpDown";
        // 
        // btnRemove
        // 
        resources.ApplyResources(this.btnRemove, "btnRemove");
        this.btnRemove.Name = "btnRemove";
        this.btnRemove.UseVisualStyleBackColor = true;
        this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
        // 
        // btnAdd
        // 
        resources.ApplyResources(this.btnAdd, "btnAdd");
        this.btnAdd.Name = "btnAdd";
        this.btnAdd.UseVisualStyleBackColor = true;
        this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
        // 
        // DialogRotateLabels
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.btnAdd);
        this.Controls.Add(this.btnRemove);
        this.Controls.Add(this.absoluteNumericUpDown);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnApply);
        this.Controls.Add(this.tvSelectedLabels);
        this.Controls.Add(this.lblRotationInGon);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "DialogRotateLabels";
        this.Load += new System.EventHandler(this.DialogRotateLabels_Load);
        ((System.ComponentModel.ISupportInitialize)(this.absoluteNumericUpDown)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.Label lblRotationInGon;
    private System.Windows.Forms.TreeView tvSelectedLabels;
    private System.Windows.Forms.Button btnApply;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.NumericUpDown absoluteNumericUpDown;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Button btnAdd;
}
