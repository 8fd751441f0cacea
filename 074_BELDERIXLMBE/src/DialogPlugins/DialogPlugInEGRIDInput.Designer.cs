namespace BELDERIX.LM.BE.DialogPlugins
{
  partial class DialogPlugInEGRIDInput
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
      if(disposing && (components != null)) {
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogPlugInEGRIDInput));
      this.txtBo_EGRIDinput = new System.Windows.Forms.TextBox();
      this.lblEGRIDInput = new System.Windows.Forms.Label();
      this.btn_OK = new System.Windows.Forms.Button();
      this.btn_Cancel = new System.Windows.Forms.Button();
      this.lbl_MsgEgrid = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // txtBo_EGRIDinput
      // 
      resources.ApplyResources(this.txtBo_EGRIDinput, "txtBo_EGRIDinput");
      this.txtBo_EGRIDinput.Name = "txtBo_EGRIDinput";
      this.txtBo_EGRIDinput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBo_EGRIDinput_KeyDown);
      this.txtBo_EGRIDinput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBo_EGRIDinput_KeyUp);
      this.txtBo_EGRIDinput.TextChanged += new System.EventHandler(this.txtBo_EGRIDinput_KeyUp);
      // 
      // lblEGRIDInput
      // 
      resources.ApplyResources(this.lblEGRIDInput, "lblEGRIDInput");
      this.lblEGRIDInput.Name = "lblEGRIDInput";
      // 
      // btn_OK
      // 
      resources.ApplyResources(this.btn_OK, "btn_OK");
      this.btn_OK.Name = "btn_OK";
      this.btn_OK.UseVisualStyleBackColor = true;
      this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
      // 
      // btn_Cancel
      // 
      resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
      this.btn_Cancel.Name = "btn_Cancel";
      this.btn_Cancel.UseVisualStyleBackColor = true;
      this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
      // 
      // lbl_MsgEgrid
      // 
      resources.ApplyResources(this.lbl_MsgEgrid, "lbl_MsgEgrid");
      this.lbl_MsgEgrid.Name = "lbl_MsgEgrid";
      // 
      // DialogPlugInEGRIDInput
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ControlBox = false;
      this.Controls.Add(this.lbl_MsgEgrid);
      this.Controls.Add(this.btn_Cancel);
      this.Controls.Add(this.btn_OK);
      this.Controls.Add(this.lblEGRIDInput);
      this.Controls.Add(this.txtBo_EGRIDinput);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DialogPlugInEGRIDInput";
      this.ShowIcon = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox txtBo_EGRIDinput;
    private System.Windows.Forms.Label lblEGRIDInput;
    private System.Windows.Forms.Button btn_OK;
    private System.Windows.Forms.Button btn_Cancel;
    private System.Windows.Forms.Label lbl_MsgEgrid;
  }
}
