/*
 * Declares the dialog's controls and builds them in the generated InitializeComponent. That method
 * loads localized text and layout from the form's resources and sets the Export and Cancel buttons
 * and both file boxes into group boxes. It also wires the buttons, the two selection radio buttons
 * and the scale box's Leave event to the handlers in the main part. The designer defaults for
 * open-after-created and draw extents are overwritten when InitializeMembers loads the data
 * object.
 */
using System.ComponentModel;

namespace BELDERIX.IM.CH.AcMapToAcad
{
    partial class Ac_MapToAcad
    {
        private System.Windows.Forms.Label label_Area;
        private System.Windows.Forms.Label label_LayerName;

        /// <summary>
        /// Stays null unless components are added to this container, which is why Dispose checks it
        /// first.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.Button button_Export;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.TextBox textBox_FileLocation;
        private System.Windows.Forms.Button button_FileLocation;
        private System.Windows.Forms.TextBox textBox_SelectDrawing_Template;
        private System.Windows.Forms.Button button_SelectDrawingTemplate;
        private System.Windows.Forms.TextBox textBox_Scale;
        private System.Windows.Forms.CheckBox checkBox_XData;
        private System.Windows.Forms.CheckBox checkBox_openAfterCreated;
        private System.Windows.Forms.RadioButton radioButton_UseCurrentSelection;
        private System.Windows.Forms.RadioButton radioButton_UseSelectedWindow;
        private System.Windows.Forms.CheckBox checkBox_Clip;
        private System.Windows.Forms.GroupBox groupBox_SpatialFilter;
        private System.Windows.Forms.CheckBox checkBox_DrawExtents;
        private System.Windows.Forms.TextBox textBox_Layername;
        private System.Windows.Forms.GroupBox groupBox_advanced;
        /// <summary>
        /// Its Click handler is button_SelectWindow_Click, which starts the rectangle pick.
        /// </summary>
        private System.Windows.Forms.Button button_DigitizeRectangle;
        private System.Windows.Forms.TextBox textBox_Area;
        private System.Windows.Forms.GroupBox groupBox_DrawingSelection;
        private System.Windows.Forms.Label label_SaveFormat;

        /// <summary>
        /// This pair has no Click handlers; UpdateDataObject reads which one is checked.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_UseScale;
        private System.Windows.Forms.RadioButton radioButton_UseScaleActual;
        private System.Windows.Forms.TextBox textBox_Scale_Actual;
        private System.Windows.Forms.GroupBox groupBox_Scale;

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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ac_MapToAcad));
            this.label_Area = new System.Windows.Forms.Label();
            this.label_LayerName = new System.Windows.Forms.Label();
            this.button_Export = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.textBox_FileLocation = new System.Windows.Forms.TextBox();
            this.button_FileLocation = new System.Windows.Forms.Button();
            this.textBox_SelectDrawing_Template = new System.Windows.Forms.TextBox();
            this.button_SelectDrawingTemplate = new System.Windows.Forms.Button();
            this.textBox_Scale = new System.Windows.Forms.TextBox();
            this.checkBox_XData = new System.Windows.Forms.CheckBox();
            this.checkBox_openAfterCreated = new System.Windows.Forms.CheckBox();
            this.radioButton_UseCurrentSelection = new System.Windows.Forms.RadioButton();
            this.radioButton_UseSelectedWindow = new System.Windows.Forms.RadioButton();
            this.checkBox_Clip = new System.Windows.Forms.CheckBox();
            this.groupBox_SpatialFilter = new System.Windows.Forms.GroupBox();
            this.textBox_Area = new System.Windows.Forms.TextBox();
            this.button_DigitizeRectangle = new System.Windows.Forms.Button();
            this.checkBox_DrawExtents = new System.Windows.Forms.CheckBox();
            this.textBox_Layername = new System.Windows.Forms.TextBox();
            this.groupBox_advanced = new System.Windows.Forms.GroupBox();
            this.groupBox_DrawingSelection = new System.Windows.Forms.GroupBox();
            this.label_SaveFormat = new System.Windows.Forms.Label();
            this.radioButton_UseScale = new System.Windows.Forms.RadioButton();
            this.radioButton_UseScaleActual = new System.Windows.Forms.RadioButton();
            this.textBox_Scale_Actual = new System.Windows.Forms.TextBox();
            this.groupBox_Scale = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label_Specify_file_type_and_location = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label_SelectDrawingTemplate = new System.Windows.Forms.Label();
            this.groupBox_SpatialFilter.SuspendLayout();
            this.groupBox_advanced.SuspendLayout();
            this.groupBox_DrawingSelection.SuspendLayout();
            this.groupBox_Scale.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Specify_file_type_and_location
            // 
            label_Specify_file_type_and_location.AutoEllipsis = true;
            resources.ApplyResources(label_Specify_file_type_and_location, "label_Specify_file_type_and_location");
            label_Specify_file_type_and_location.Name = "label_Specify_file_type_and_location";
            // 
            // label_SelectDrawingTemplate
            // 
            resources.ApplyResources(label_SelectDrawingTemplate, "label_SelectDrawingTemplate");
            label_SelectDrawingTemplate.AutoEllipsis = true;
            label_SelectDrawingTemplate.Name = "label_SelectDrawingTemplate";
            // 
            // label_Area
            // 
            resources.ApplyResources(this.label_Area, "label_Area");
            this.label_Area.AutoEllipsis = true;
            this.label_Area.Name = "label_Area";
            // 
            // label_LayerName
            // 
            resources.ApplyResources(this.label_LayerName, "label_LayerName");
            this.label_LayerName.AutoEllipsis = true;
            this.label_LayerName.Name = "label_LayerName";
            // 
            // button_Export
            // 
            resources.ApplyResources(this.button_Export, "button_Export");
            this.button_Export.Name = "button_Export";
            this.button_Export.UseVisualStyleBackColor = true;
            this.button_Export.Click += new System.EventHandler(this.Button_Export_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // textBox_FileLocation
            // 
            resources.ApplyResources(this.textBox_FileLocation, "textBox_FileLocation");
            this.textBox_FileLocation.Name = "textBox_FileLocation";
            // 
            // button_FileLocation
            // 
            resources.ApplyResources(this.button_FileLocation, "button_FileLocation");
            this.button_FileLocation.Name = "button_FileLocation";
            this.button_FileLocation.Click += new System.EventHandler(this.Button_FileLocation_Click);
            // 
            // textBox_SelectDrawing_Template
            // 
            resources.ApplyResources(this.textBox_SelectDrawing_Template, "textBox_SelectDrawing_Template");
            this.textBox_SelectDrawing_Template.Name = "textBox_SelectDrawing_Template";
            // 
            // button_SelectDrawingTemplate
            // 
            resources.ApplyResources(this.button_SelectDrawingTemplate, "button_SelectDrawingTemplate");
            this.button_SelectDrawingTemplate.Name = "button_SelectDrawingTemplate";
            this.button_SelectDrawingTemplate.Click += new System.EventHandler(this.Button_SelectDrawingTemplate_Click);
            // 
            // textBox_Scale
            // 
            resources.ApplyResources(this.textBox_Scale, "textBox_Scale");
            this.textBox_Scale.Name = "textBox_Scale";
            this.textBox_Scale.Leave += new System.EventHandler(this.TextBox_Scale_Leave);
            // 
            // checkBox_XData
            // 
            resources.ApplyResources(this.checkBox_XData, "checkBox_XData");
            this.checkBox_XData.Name = "checkBox_XData";
            this.checkBox_XData.UseVisualStyleBackColor = true;
            // 
            // checkBox_openAfterCreated
            // 
            resources.ApplyResources(this.checkBox_openAfterCreated, "checkBox_openAfterCreated");
            this.checkBox_openAfterCreated.Checked = true;
            this.checkBox_openAfterCreated.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_openAfterCreated.Name = "checkBox_openAfterCreated";
            this.checkBox_openAfterCreated.UseVisualStyleBackColor = true;
            // 
            // radioButton_UseCurrentSelection
            // 
            resources.ApplyResources(this.radioButton_UseCurrentSelection, "radioButton_UseCurrentSelection");
            this.radioButton_UseCurrentSelection.Name = "radioButton_UseCurrentSelection";
            this.radioButton_UseCurrentSelection.UseVisualStyleBackColor = true;
            this.radioButton_UseCurrentSelection.Click += new System.EventHandler(this.RadioButton_UseCurrentSelection_Click);
            // 
            // radioButton_UseSelectedWindow
            // 
            resources.ApplyResources(this.radioButton_UseSelectedWindow, "radioButton_UseSelectedWindow");
            this.radioButton_UseSelectedWindow.Name = "radioButton_UseSelectedWindow";
            this.radioButton_UseSelectedWindow.UseVisualStyleBackColor = true;
            this.radioButton_UseSelectedWindow.Click += new System.EventHandler(this.RadioButton_UseSelectedWindow_Click);
            // 
            // checkBox_Clip
            // 
            resources.ApplyResources(this.checkBox_Clip, "checkBox_Clip");
            this.checkBox_Clip.Name = "checkBox_Clip";
            this.checkBox_Clip.UseVisualStyleBackColor = true;
            // 
            // groupBox_SpatialFilter
            // 
            this.groupBox_SpatialFilter.Controls.Add(this.radioButton_UseSelectedWindow);
            this.groupBox_SpatialFilter.Controls.Add(this.textBox_Area);
            this.groupBox_SpatialFilter.Controls.Add(this.radioButton_UseCurrentSelection);
            this.groupBox_SpatialFilter.Controls.Add(this.button_DigitizeRectangle);
            this.groupBox_SpatialFilter.Controls.Add(this.label_Area);
            resources.ApplyResources(this.groupBox_SpatialFilter, "groupBox_SpatialFilter");
            this.groupBox_SpatialFilter.Name = "groupBox_SpatialFilter";
            this.groupBox_SpatialFilter.TabStop = false;
            // 
            // textBox_Area
            // 
            resources.ApplyResources(this.textBox_Area, "textBox_Area");
            this.textBox_Area.Name = "textBox_Area";
            // 
            // button_DigitizeRectangle
            // 
            resources.ApplyResources(this.button_DigitizeRectangle, "button_DigitizeRectangle");
            this.button_DigitizeRectangle.Name = "button_DigitizeRectangle";
            this.button_DigitizeRectangle.Click += new System.EventHandler(this.button_SelectWindow_Click);
            // 
            // checkBox_DrawExtents
            // 
            resources.ApplyResources(this.checkBox_DrawExtents, "checkBox_DrawExtents");
            this.checkBox_DrawExtents.Checked = true;
            this.checkBox_DrawExtents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_DrawExtents.Name = "checkBox_DrawExtents";
            this.checkBox_DrawExtents.UseVisualStyleBackColor = true;
            // 
            // textBox_Layername
            // 
            resources.ApplyResources(this.textBox_Layername, "textBox_Layername");
            this.textBox_Layername.Name = "textBox_Layername";
            // 
            // groupBox_advanced
            // 
            this.groupBox_advanced.Controls.Add(this.textBox_Layername);
            this.groupBox_advanced.Controls.Add(this.checkBox_openAfterCreated);
            this.groupBox_advanced.Controls.Add(this.checkBox_DrawExtents);
            this.groupBox_advanced.Controls.Add(this.checkBox_XData);
            this.groupBox_advanced.Controls.Add(this.checkBox_Clip);
            this.groupBox_advanced.Controls.Add(this.label_LayerName);
            resources.ApplyResources(this.groupBox_advanced, "groupBox_advanced");
            this.groupBox_advanced.Name = "groupBox_advanced";
            this.groupBox_advanced.TabStop = false;
            // 
            // groupBox_DrawingSelection
            // 
            this.groupBox_DrawingSelection.Controls.Add(this.textBox_SelectDrawing_Template);
            this.groupBox_DrawingSelection.Controls.Add(this.textBox_FileLocation);
            this.groupBox_DrawingSelection.Controls.Add(this.button_SelectDrawingTemplate);
            this.groupBox_DrawingSelection.Controls.Add(this.button_FileLocation);
            this.groupBox_DrawingSelection.Controls.Add(label_SelectDrawingTemplate);
            this.groupBox_DrawingSelection.Controls.Add(this.label_SaveFormat);
            this.groupBox_DrawingSelection.Controls.Add(label_Specify_file_type_and_location);
            resources.ApplyResources(this.groupBox_DrawingSelection, "groupBox_DrawingSelection");
            this.groupBox_DrawingSelection.Name = "groupBox_DrawingSelection";
            this.groupBox_DrawingSelection.TabStop = false;
            // 
            // label_SaveFormat
            // 
            this.label_SaveFormat.AutoEllipsis = true;
            this.label_SaveFormat.BackColor = System.Drawing.SystemColors.Control;
            this.label_SaveFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label_SaveFormat, "label_SaveFormat");
            this.label_SaveFormat.Name = "label_SaveFormat";
            // 
            // radioButton_UseScale
            // 
            resources.ApplyResources(this.radioButton_UseScale, "radioButton_UseScale");
            this.radioButton_UseScale.Name = "radioButton_UseScale";
            this.radioButton_UseScale.UseVisualStyleBackColor = true;
            // 
            // radioButton_UseScaleActual
            // 
            resources.ApplyResources(this.radioButton_UseScaleActual, "radioButton_UseScaleActual");
            this.radioButton_UseScaleActual.Name = "radioButton_UseScaleActual";
            this.radioButton_UseScaleActual.UseVisualStyleBackColor = true;
            // 
            // textBox_Scale_Actual
            // 
            resources.ApplyResources(this.textBox_Scale_Actual, "textBox_Scale_Actual");
            this.textBox_Scale_Actual.Name = "textBox_Scale_Actual";
            // 
            // groupBox_Scale
            // 
            this.groupBox_Scale.Controls.Add(this.textBox_Scale_Actual);
            this.groupBox_Scale.Controls.Add(this.textBox_Scale);
            this.groupBox_Scale.Controls.Add(this.radioButton_UseScaleActual);
            this.groupBox_Scale.Controls.Add(this.radioButton_UseScale);
            resources.ApplyResources(this.groupBox_Scale, "groupBox_Scale");
            this.groupBox_Scale.Name = "groupBox_Scale";
            this.groupBox_Scale.TabStop = false;
            // 
            // Ac_MapToAcad
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.button_Cancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox_Scale);
            this.Controls.Add(this.groupBox_DrawingSelection);
            this.Controls.Add(this.groupBox_advanced);
            this.Controls.Add(this.groupBox_SpatialFilter);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Export);
            this.Name = "Ac_MapToAcad";
            this.groupBox_SpatialFilter.ResumeLayout(false);
            this.groupBox_SpatialFilter.PerformLayout();
            this.groupBox_advanced.ResumeLayout(false);
            this.groupBox_advanced.PerformLayout();
            this.groupBox_DrawingSelection.ResumeLayout(false);
            this.groupBox_DrawingSelection.PerformLayout();
            this.groupBox_Scale.ResumeLayout(false);
            this.groupBox_Scale.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
