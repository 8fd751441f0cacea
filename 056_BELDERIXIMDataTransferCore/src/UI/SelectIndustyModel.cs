/*
 * Dialog that offers a drop-down list of industry model names and exposes the chosen one in the
 * public field SelectedIndustryModelName. The list is filled in the constructor. OK stores the
 * selection again and closes with OK. With an empty list, OK is disabled and the field stays
 * empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BELDERIX.IM.Data.Transfer.Core.UI;

public class SelectIndustyModel : Form
{
    public string SelectedIndustryModelName = string.Empty;
    private IContainer components;
    private Label infoTextLabel;
    private Button okButton;
    private ComboBox availableIndustryModelsComboBox;

    public SelectIndustyModel(List<string> availableIndustryModels)
    {
        InitializeComponent();
        FillComboBox(availableIndustryModels);
    }

    private void FillComboBox(List<string> availableIndustryModels)
    {
        foreach (string industryModel in availableIndustryModels)
        {
            availableIndustryModelsComboBox.Items.Add(industryModel);
        }

        if (availableIndustryModelsComboBox.Items.Count == 0)
        {
            okButton.Enabled = false;
            return;
        }

        // Selecting index 0 raises SelectedIndexChanged, so the field holds the first name even if
        // the user never changes the selection.
        availableIndustryModelsComboBox.SelectedIndex = 0;
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        SetSelectedIndustryModel();
        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// An item is selected: the list takes no typed text and OK is disabled while it is empty.
    /// </summary>
    private void SetSelectedIndustryModel()
    {
        SelectedIndustryModelName = availableIndustryModelsComboBox.SelectedItem.ToString();
    }

    private void AvailableIndustryModels_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetSelectedIndustryModel();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectIndustyModel));
        infoTextLabel = new Label();
        okButton = new Button();
        availableIndustryModelsComboBox = new ComboBox();
        SuspendLayout();
        resources.ApplyResources(infoTextLabel, "infoTextLabel");
        infoTextLabel.Name = "infoTextLabel";
        resources.ApplyResources(okButton, "okButton");
        okButton.Name = "okButton";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new System.EventHandler(OkButton_Click);
        availableIndustryModelsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        availableIndustryModelsComboBox.FormattingEnabled = true;
        resources.ApplyResources(availableIndustryModelsComboBox, "availableIndustryModelsComboBox");
        availableIndustryModelsComboBox.Name = "availableIndustryModelsComboBox";
        availableIndustryModelsComboBox.SelectedIndexChanged += new System.EventHandler(AvailableIndustryModels_SelectedIndexChanged);
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(availableIndustryModelsComboBox);
        Controls.Add(okButton);
        Controls.Add(infoTextLabel);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SelectIndustyModel";
        ResumeLayout(false);
        PerformLayout();
    }
}
