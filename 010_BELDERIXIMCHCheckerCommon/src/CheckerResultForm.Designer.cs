using System.ComponentModel;

namespace BELDERIX.IM.CH.CheckerCommon;

partial class CheckerResultForm
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button BtnClose;
    public Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.FeatureExplorerUserControl
        CheckerResultCtrl;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var componentResourceManager = new ComponentResourceManager(typeof(CheckerResultForm));
        CheckerResultCtrl = new Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.FeatureExplorerUserControl();
        BtnClose = new System.Windows.Forms.Button();
        SuspendLayout();
        componentResourceManager.ApplyResources(
            CheckerResultCtrl,
            "CheckerResultCtrl");
        CheckerResultCtrl.Controller = null;
        CheckerResultCtrl.Name = "CheckerResultCtrl";
        CheckerResultCtrl.ShowZoomOnClickButton = true;
        componentResourceManager.ApplyResources(
            BtnClose,
            "BtnClose");
        BtnClose.Name = "BtnClose";
        BtnClose.UseVisualStyleBackColor = true;
        BtnClose.Click += BtnClose_Click;
        componentResourceManager.ApplyResources(
            this,
            "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(BtnClose);
        Controls.Add(CheckerResultCtrl);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        Name = "CheckerResultForm";
        ResumeLayout(false);
    }
}
