namespace BELDERIX.IM.CH.DistrictHeating.Workflows
{
    partial class WfSegmentCreation
    {
        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WfSegmentCreation));
            GrpBxFeeder = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            TxtBxFeederOffset = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox(true, null);
            LblFeederOffset = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            ChkBxCreateFeeder = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcmapThemedCheckBox();
            GrpBxReturn = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox();
            TxtBxReturnOffset = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox(true, null);
            LblReturnOffset = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel();
            ChkBxCreateReturn = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcmapThemedCheckBox();
            BtnClose = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            BtnStart = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton();
            ToolTip = new System.Windows.Forms.ToolTip(components);
            RBtnDigitize = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedRadioButton();
            RBtnCreate = new Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedRadioButton();
            GrpBxFeeder.SuspendLayout();
            GrpBxReturn.SuspendLayout();
            SuspendLayout();
            //
            // GrpBxFeeder
            //
            resources.ApplyResources(GrpBxFeeder, "GrpBxFeeder");
            GrpBxFeeder.Controls.Add(TxtBxFeederOffset);
            GrpBxFeeder.Controls.Add(LblFeederOffset);
            GrpBxFeeder.Controls.Add(ChkBxCreateFeeder);
            GrpBxFeeder.Name = "GrpBxFeeder";
            GrpBxFeeder.TabStop = false;
            //
            // TxtBxFeederOffset
            //
            resources.ApplyResources(TxtBxFeederOffset, "TxtBxFeederOffset");
            TxtBxFeederOffset.Name = "TxtBxFeederOffset";
            TxtBxFeederOffset.Validating += TxtBxFeederOffset_Validating;
            //
            // LblFeederOffset
            //
            resources.ApplyResources(LblFeederOffset, "LblFeederOffset");
            LblFeederOffset.Name = "LblFeederOffset";
            //
            // ChkBxCreateFeeder
            //
            resources.ApplyResources(ChkBxCreateFeeder, "ChkBxCreateFeeder");
            ChkBxCreateFeeder.Name = "ChkBxCreateFeeder";
            ChkBxCreateFeeder.UseVisualStyleBackColor = true;
            ChkBxCreateFeeder.CheckedChanged += ChkBxCreateFeeder_CheckedChanged;

            //
            // GrpBxReturn
            //
            resources.ApplyResources(GrpBxReturn, "GrpBxReturn");
            GrpBxReturn.Controls.Add(TxtBxReturnOffset);
            GrpBxReturn.Controls.Add(LblReturnOffset);
            GrpBxReturn.Controls.Add(ChkBxCreateReturn);
            GrpBxReturn.Name = "GrpBxReturn";
            GrpBxReturn.TabStop = false;
            //
            // TxtBxReturnOffset
            //
            resources.ApplyResources(TxtBxReturnOffset, "TxtBxReturnOffset");
            TxtBxReturnOffset.Name = "TxtBxReturnOffset";
            TxtBxReturnOffset.Validating += TxtBxReturnOffset_Validating;
            //
            // LblReturnOffset
            //
            resources.ApplyResources(LblReturnOffset, "LblReturnOffset");
            LblReturnOffset.Name = "LblReturnOffset";
            //
            // ChkBxCreateReturn
            //
            resources.ApplyResources(ChkBxCreateReturn, "ChkBxCreateReturn");
            ChkBxCreateReturn.Name = "ChkBxCreateReturn";
            ChkBxCreateReturn.UseVisualStyleBackColor = true;
            ChkBxCreateReturn.CheckedChanged += ChkBxCreateReturn_CheckedChanged;
            //
            // BtnClose
            //
            resources.ApplyResources(BtnClose, "BtnClose");
            BtnClose.Name = "BtnClose";
            BtnClose.UseVisualStyleBackColor = true;
            BtnClose.Click += BtnClose_Click;
            //
            // BtnStart
            //
            resources.ApplyResources(BtnStart, "BtnStart");
            BtnStart.Name = "BtnStart";
            BtnStart.UseVisualStyleBackColor = true;
            BtnStart.Click += BtnStart_Click;
            //
            // RBtnDigitize
            //
            resources.ApplyResources(RBtnDigitize, "RBtnDigitize");
            RBtnDigitize.Checked = true;
            RBtnDigitize.Name = "RBtnDigitize";
            RBtnDigitize.TabStop = true;
            RBtnDigitize.UseVisualStyleBackColor = true;
            //
            // RBtnCreate
            //
            resources.ApplyResources(RBtnCreate, "RBtnCreate");
            RBtnCreate.Name = "RBtnCreate";
            RBtnCreate.TabStop = true;
            RBtnCreate.UseVisualStyleBackColor = true;
            //
            // WfSegmentCreation
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(RBtnCreate);
            Controls.Add(RBtnDigitize);
            Controls.Add(BtnStart);
            Controls.Add(BtnClose);
            Controls.Add(GrpBxReturn);
            Controls.Add(GrpBxFeeder);
            Name = "WfSegmentCreation";
            Load += WfSegmentCreation_Load;
            GrpBxFeeder.ResumeLayout(false);
            GrpBxFeeder.PerformLayout();
            GrpBxReturn.ResumeLayout(false);
            GrpBxReturn.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox GrpBxFeeder;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox TxtBxFeederOffset;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel LblFeederOffset;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcmapThemedCheckBox ChkBxCreateFeeder;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedGroupBox GrpBxReturn;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedTextBox TxtBxReturnOffset;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedLabel LblReturnOffset;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcmapThemedCheckBox ChkBxCreateReturn;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton BtnClose;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedButton BtnStart;
        private System.Windows.Forms.ToolTip ToolTip;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedRadioButton RBtnDigitize;
        private Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls.AcMapThemedRadioButton RBtnCreate;
    }
}
