/*
 * Dialog that asks whether the connection is master or slave and writes the answer into the
 * SelectDatamodelOption it receives. OK copies the radio state and closes. Closing any other way
 * also copies the radio state, shows a warning naming the chosen type, and still sets DialogResult
 * to OK. Callers therefore always get OK and must read SelectedConnectionType for the answer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Properties;

namespace BELDERIX.IM.Data.Transfer.Core.UI;

public class SelectDatamodelOptions : Form
{
    /// <summary>
    /// Lets FormClosing tell an OK close from any other close, because setting DialogResult in
    /// OkButton_Click also raises FormClosing.
    /// </summary>
    private bool formClosingByOkButton;

    private SelectDatamodelOption selectDatamodelOptionsController;

    private IContainer components;
    private RadioButton masterRadioButton;
    private RadioButton slaveRadioButton;
    private Label infoTextLabel;
    private GroupBox MasterSlaveGroupBox;
    private GroupBox HintGroupBox;
    private Button okButton;
    private Label hintLabel;

    public SelectDatamodelOptions(SelectDatamodelOption datamodelOption)
    {
        InitializeComponent();
        selectDatamodelOptionsController = datamodelOption;
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        SetMasterSlaveFromControls();
        formClosingByOkButton = true;
        DialogResult = DialogResult.OK;
    }

    private void FormClosing_Event(object sender, FormClosingEventArgs e)
    {
        if (!formClosingByOkButton)
        {
            SetMasterSlaveFromControls();

            MessageBox.Show(
                string.Format(Resources.SelectDatamodelOptions_FormClosing_Write_IM,
                    selectDatamodelOptionsController.SelectedConnectionType.ToString()),
                Resources.SelectDatamodelOptions_FormClosing_AbortSelection, MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
            // Even a close by the window button or Alt+F4 ends with OK.
            DialogResult = DialogResult.OK;
        }
    }

    private void SetMasterSlaveFromControls()
    {
        if (masterRadioButton.Checked)
        {
            selectDatamodelOptionsController.SelectedConnectionType = IndustryModelType.Master;
        }
        else if (slaveRadioButton.Checked)
        {
            selectDatamodelOptionsController.SelectedConnectionType = IndustryModelType.Slave;
        }
        else
        {
            // NotSet results only when neither radio button is checked; the master button starts
            // checked.
            selectDatamodelOptionsController.SelectedConnectionType = IndustryModelType.NotSet;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Texts and positions come from the form's resource file, and both event handlers are wired
    /// here.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectDatamodelOptions));
        masterRadioButton = new RadioButton();
        slaveRadioButton = new RadioButton();
        infoTextLabel = new Label();
        MasterSlaveGroupBox = new GroupBox();
        HintGroupBox = new GroupBox();
        hintLabel = new Label();
        okButton = new Button();
        MasterSlaveGroupBox.SuspendLayout();
        HintGroupBox.SuspendLayout();
        SuspendLayout();
        resources.ApplyResources(masterRadioButton, "masterRadioButton");
        masterRadioButton.Checked = true;
        masterRadioButton.Name = "masterRadioButton";
        masterRadioButton.TabStop = true;
        masterRadioButton.UseVisualStyleBackColor = true;
        resources.ApplyResources(slaveRadioButton, "slaveRadioButton");
        slaveRadioButton.Name = "slaveRadioButton";
        slaveRadioButton.TabStop = true;
        slaveRadioButton.UseVisualStyleBackColor = true;
        resources.ApplyResources(infoTextLabel, "infoTextLabel");
        infoTextLabel.Name = "infoTextLabel";
        MasterSlaveGroupBox.Controls.Add(masterRadioButton);
        MasterSlaveGroupBox.Controls.Add(slaveRadioButton);
        resources.ApplyResources(MasterSlaveGroupBox, "MasterSlaveGroupBox");
        MasterSlaveGroupBox.Name = "MasterSlaveGroupBox";
        MasterSlaveGroupBox.TabStop = false;
        HintGroupBox.Controls.Add(hintLabel);
        resources.ApplyResources(HintGroupBox, "HintGroupBox");
        HintGroupBox.Name = "HintGroupBox";
        HintGroupBox.TabStop = false;
        resources.ApplyResources(hintLabel, "hintLabel");
        hintLabel.Name = "hintLabel";
        resources.ApplyResources(okButton, "okButton");
        okButton.Name = "okButton";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new System.EventHandler(OkButton_Click);
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(okButton);
        Controls.Add(HintGroupBox);
        Controls.Add(MasterSlaveGroupBox);
        Controls.Add(infoTextLabel);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SelectDatamodelOptions";
        FormClosing += new FormClosingEventHandler(FormClosing_Event);
        MasterSlaveGroupBox.ResumeLayout(false);
        MasterSlaveGroupBox.PerformLayout();
        HintGroupBox.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
