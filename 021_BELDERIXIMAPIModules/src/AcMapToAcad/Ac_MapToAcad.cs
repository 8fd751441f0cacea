/*
 * Shows a Windows Forms dialog inside AutoCAD that collects export settings: a template drawing, a
 * target file and format, a scale, a selection mode and several option flags. It keeps them in a
 * data object held by the form. The constructor builds the controls, then InitializeMembers copies
 * the data object's values into them. UpdateDataObject copies the control state back before Export
 * or Cancel acts. Export checks the paths through the data object, prints warnings to the command
 * line and either shows the errors or closes with OK. Window selection hides the dialog while the
 * user picks corners in the editor, then stores the extents and shows their area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BELDERIX.AC.API.Edit;
using BELDERIX.AC.API.AcUtils;
using System.Linq;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using BELDERIX.IM.AC.API.View;
using BELDERIX.IM.API.Modules.Properties;

namespace BELDERIX.IM.API.Modules.AcMapToAcad
{
    /// <summary>
    /// DialogResult is OK only after Export passes verification; the Cancel button, and Escape
    /// through CancelButton, give Cancel.
    /// </summary>
    internal class Ac_MapToAcad : System.Windows.Forms.Form
    {
        #region members

        /// <summary>
        /// Every handler reads and writes this one object; it is assigned once in the constructor.
        /// </summary>
        private readonly AcMapToAcad_DataObject dataObject;

        private System.ComponentModel.IContainer components;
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
        private System.Windows.Forms.Button button_DigitizeRectangle;
        private System.Windows.Forms.TextBox textBox_Area;
        private System.Windows.Forms.GroupBox groupBox_DrawingSelection;
        private System.Windows.Forms.Label label_Area;
        private System.Windows.Forms.Label label_LayerName;
        private System.Windows.Forms.Label label_SaveFormat;
        private System.Windows.Forms.RadioButton radioButton_UseScale;
        private System.Windows.Forms.RadioButton radioButton_UseScaleActual;
        private System.Windows.Forms.TextBox textBox_Scale_Actual;
        private System.Windows.Forms.GroupBox groupBox_Scale;

        #endregion

        #region constructor/desctructor

        /// <summary>
        /// InitializeComponent must run first, because InitializeMembers writes into controls that
        /// exist only after it. The field must also be set before InitializeMembers, which reads
        /// it.
        /// </summary>
        public Ac_MapToAcad(ref AcMapToAcad_DataObject dataObject)
        {
            this.InitializeComponent();

            this.dataObject = dataObject;

            this.InitializeMembers();
        }

        /// <summary>
        /// Releases the designer container's components, if any, before the base form disposes
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region controlling user interface

        /// <summary>
        /// Loads the data object into the controls. When the template or save path is null, that
        /// text box keeps its designer text, and the save-format label is only updated when a save
        /// path exists.
        /// </summary>
        private void InitializeMembers()
        {
            if (this.dataObject.DwtFilePath != null)
            {
                this.textBox_SelectDrawing_Template.Text = this.dataObject.DwtFilePath.FullName;
            }

            if (this.dataObject.SaveFilePath != null)
            {
                this.textBox_FileLocation.Text = this.dataObject.SaveFilePath.FullName;
                this.label_SaveFormat.Text = this.dataObject.SaveFormatDescription;
            }

            this.textBox_Scale.Text = this.dataObject.IScale.ToString();
            this.checkBox_openAfterCreated.Checked = this.dataObject.OpenAfterCreated;
            this.checkBox_XData.Checked = this.dataObject.CreateXData;
            this.checkBox_Clip.Checked = this.dataObject.Clip;

            // Current selection is the default here and stays checked if SelectionType matches
            // neither branch below. In that case ApplyStateForSelection is not called, so the
            // dependent controls keep their designer enabled state.
            this.radioButton_UseCurrentSelection.Checked = true;
            this.radioButton_UseSelectedWindow.Checked = false;


            // The area box only displays the value that SelectCorner writes, so the user cannot
            // type into it.
            this.textBox_Area.Enabled = false;

            if (dataObject.SelectionType == AcMapToAcad_DataObject.ESelectionType.UseCurrentSelection)
            {
                this.radioButton_UseCurrentSelection.Checked = true;
                this.radioButton_UseSelectedWindow.Checked = false;
                this.ApplyStateForSelection(false);
            }
            else if (dataObject.SelectionType == AcMapToAcad_DataObject.ESelectionType.UseSelectedWindow)
            {
                this.radioButton_UseCurrentSelection.Checked = false;
                this.radioButton_UseSelectedWindow.Checked = true;
                this.ApplyStateForSelection(true);
            }

            if (dataObject.UseScale == true)
            {
                radioButton_UseScale.Checked = true;
                radioButton_UseScaleActual.Checked = false;
            }
            else
            {
                radioButton_UseScale.Checked = false;
                radioButton_UseScaleActual.Checked = true;
            }

            // These enabled states are set the same way whichever scale radio button was checked
            // above; the scale text is rewritten with the same IScale value as before.
            this.textBox_Scale.Enabled = true;
            this.textBox_Scale_Actual.Enabled = false;
            this.textBox_Scale.Text = dataObject.IScale.ToString();
            this.textBox_Scale_Actual.Text = dataObject.IScaleOri.ToString();
        }

        /// <summary>
        /// Turns on or off the controls that matter only for window selection: the area label,
        /// clip, draw extents and layer name. The digitize button and the area box are not touched
        /// here.
        /// </summary>
        private void ApplyStateForSelection(bool enabled)
        {
            this.label_Area.Enabled = enabled;
            this.checkBox_Clip.Enabled = enabled;
            this.checkBox_DrawExtents.Enabled = enabled;
            this.textBox_Layername.Enabled = enabled;
            this.label_LayerName.Enabled = enabled;
        }

        private void RadioButton_UseCurrentSelection_Click(object sender, EventArgs e)
        {
            this.ApplyStateForSelection(false);
        }

        /// <summary>
        /// Choosing window mode starts a corner pick right away only when the area box holds no
        /// integer. On first use the box is empty, so the user is prompted. After an earlier pick
        /// such as "1250", reselecting the option does not prompt again. An area beyond the int
        /// range also fails to parse and prompts again.
        /// </summary>
        private void RadioButton_UseSelectedWindow_Click(object sender, EventArgs e)
        {
            this.ApplyStateForSelection(true);

            int area = 0;
            if (Int32.TryParse(this.textBox_Area.Text, out area) == false)
            {
                this.SelectCorner();
            }
        }

        /// <summary>
        /// Copies control state into the data object. An empty template box clears DwtFilePath to
        /// null.
        /// </summary>
        private void UpdateDataObject()
        {
            // save as base file
            if (string.IsNullOrEmpty(this.textBox_SelectDrawing_Template.Text) == false)
            {
                this.dataObject.DwtFilePath = new System.IO.FileInfo(this.textBox_SelectDrawing_Template.Text);
            }
            else
            {
                this.dataObject.DwtFilePath = null;
            }

            // save file path
            if (this.dataObject.SaveFilePath == null)
            {
                if (string.IsNullOrEmpty(this.textBox_FileLocation.Text) == false)
                {
                    this.dataObject.SaveFilePath = new System.IO.FileInfo(this.textBox_FileLocation.Text);
                }
                else
                {
                    this.dataObject.SaveFilePath = null;
                }
            }
            else
            {
                // there is an FileInfo object, look for change
                if (this.textBox_FileLocation.Text != this.dataObject.SaveFilePath.FullName)
                {
                    // changed
                    if (string.IsNullOrEmpty(this.textBox_FileLocation.Text) == false)
                    {
                        this.dataObject.SaveFilePath = new System.IO.FileInfo(this.textBox_FileLocation.Text);
                    }
                    else
                    {
                        this.dataObject.SaveFilePath = null;
                    }
                }
            }

            // get the current scale value from the dialog
            int scale;
            // Text that is not an integer, such as "1:500" or an empty box, leaves IScale at its
            // previous value without any message.
            if (Int32.TryParse(this.textBox_Scale.Text, out scale))
            {
                dataObject.IScale = scale;
            }

            // other parameters
            this.dataObject.OpenAfterCreated = this.checkBox_openAfterCreated.Checked;
            this.dataObject.CreateXData = this.checkBox_XData.Checked;
            this.dataObject.Clip = this.checkBox_Clip.Checked;

            // If neither radio button is checked, SelectionType keeps its old value.
            if (this.radioButton_UseCurrentSelection.Checked)
            {
                this.dataObject.SelectionType = AcMapToAcad_DataObject.ESelectionType.UseCurrentSelection;
            }
            else if (this.radioButton_UseSelectedWindow.Checked)
            {
                this.dataObject.SelectionType = AcMapToAcad_DataObject.ESelectionType.UseSelectedWindow;
            }
            // InitializeMembers never loads DrawExtents, so the checkbox starts at its designer
            // default (checked) and that value overwrites the stored one here.
            this.dataObject.DrawExtents = this.checkBox_DrawExtents.Checked;

            // UseScale is true only when the plain scale option is checked; checking the
            // actual-scale option, or neither, gives false.
            if (radioButton_UseScale.Checked == true)
            {
                dataObject.UseScale = true;
            }
            else
            {
                dataObject.UseScale = false;
            }
        }

        /// <summary>
        /// The dialog is written back first so that verification sees the values typed into the
        /// text boxes rather than the older stored ones.
        /// </summary>
        private void Button_Export_Click(object sender, EventArgs e)
        {
            this.UpdateDataObject();

            IList<string> errorStrings = new List<string>();
            IList<string> warningStrings = new List<string>();

            this.dataObject.VerifyDwtFilePath(ref errorStrings);
            this.dataObject.VerifySaveFilePath(ref errorStrings, ref warningStrings);

            // Warnings go to the command line even when errors follow and the export is refused.
            foreach (string warningString in warningStrings)
            {
                BELDERIX.AC.API.AcUtils.AcHelper.WriteMessageToCmdLine(warningString);
            }

            // Each error is printed to the command line and added on its own line to one message
            // box. The dialog then stays open with no DialogResult set, so the user can correct
            // the input.
            if (errorStrings.Count > 0)
            {
                string error = string.Empty;
                foreach (string errorString in errorStrings)
                {
                    BELDERIX.AC.API.AcUtils.AcHelper.WriteMessageToCmdLine(errorString);
                    error += errorString;
                    error += Environment.NewLine;
                }

                MessageBox.Show(error, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.ApplyViewScale();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Edits are written into the data object even on cancel. The editor is asked to redraw
        /// before the form closes.
        /// </summary>
        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            this.UpdateDataObject();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            AcEditorUtils.Redraw();
            this.Close();
        }

        private void Button_ApplyScale_Click(object sender, EventArgs e)
        {
            this.ApplyViewScale();
        }

        private void ApplyViewScale()
        {
            int scale = ViewScale.GetViewScaleRounded();

            int scaleSetInDialog = dataObject.IScale;
        }

        /// <summary>
        /// Leaving the scale box moves the focus to the Export button.
        /// </summary>
        private void TextBox_Scale_Leave(object sender, EventArgs e)
        {
            this.ApplyViewScale();
            this.button_Export.Focus();
        }

        /// <summary>
        /// Opens the browser in the folder of the current template, with its file name preselected.
        /// The filter is built from resource strings as description|pattern pairs.
        /// </summary>
        private void Button_SelectDrawingTemplate_Click(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialog();
            System.IO.FileInfo dwtFilePath = this.dataObject.DwtFilePath;
            if (dwtFilePath != null)
            {
                fileDialog.InitialDirectory = dwtFilePath.DirectoryName;
                fileDialog.FileName = dwtFilePath.Name;
            }

            fileDialog.Filter =
                $"{Resources.AcMapToAcadFileBrowseFilterDWT}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDWT}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterAllFiles}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionAllFiles}";

            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.textBox_SelectDrawing_Template.Text = fileDialog.FileName;
                // The data object gets the new path at once, before Export. Verification errors
                // are only echoed to the editor and do not undo the choice.
                this.dataObject.DwtFilePath = new System.IO.FileInfo(fileDialog.FileName);

                IList<string> errorStrings = new List<string>();
                this.dataObject.VerifyDwtFilePath(ref errorStrings);
                if (errorStrings.Count > 0)
                {
                    foreach (string errorString in errorStrings)
                    {
                        AcHelper.Editor().WriteMessage(errorString + Environment.NewLine);
                    }
                }
            }
        }

        /// <summary>
        /// The save dialog offers 13 description|pattern pairs: DWG and DXF for six format
        /// versions, followed by all files. The chosen pair decides the save format.
        /// </summary>
        private void Button_FileLocation_Click(object sender, EventArgs e)
        {
            var fileDialog = new SaveFileDialog();
            System.IO.FileInfo saveFileInfo = this.dataObject.SaveFilePath;
            if (saveFileInfo != null)
            {
                fileDialog.InitialDirectory = saveFileInfo.DirectoryName;
                fileDialog.FileName = saveFileInfo.Name;
            }

            fileDialog.Filter =
                $"{Resources.AcMapToAcadFileBrowseFilterDwg2018}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDWG}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterDxf2018}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDXF}|" +

                $"{Resources.AcMapToAcadFileBrowseFilterDwg2013}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDWG}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterDxf2013}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDXF}|" +

                $"{Resources.AcMapToAcadFileBrowseFilterDwg2010}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDWG}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterDxf2010}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDXF}|" +

                $"{Resources.AcMapToAcadFileBrowseFilterDwg2007}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDWG}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterDxf2007}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDXF}|" +

                $"{Resources.AcMapToAcadFileBrowseFilterDwg2004}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDWG}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterDxf2004}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDXF}|" +

                $"{Resources.AcMapToAcadFileBrowseFilterDwg2000}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDWG}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterDxf2000}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionDXF}|" +

                $"{Resources.AcMapToAcadFileBrowseFilterAllFiles}|" +
                $"{Resources.AcMapToAcadFileBrowseFilterExtensionAllFiles}";

            // FilterIndex is 1-based in Windows Forms, so the stored index reselects the same
            // format pair the next time the dialog opens.
            fileDialog.FilterIndex = this.dataObject.DwgFilterIndex;

            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.textBox_FileLocation.Text = fileDialog.FileName;
                this.dataObject.SaveFilePath = new System.IO.FileInfo(fileDialog.FileName);
                // The chosen index is stored so that SaveFormatDescription, shown in the label,
                // reflects the format the user picked.
                this.dataObject.DwgFilterIndex = fileDialog.FilterIndex;
                this.dataObject.SaveFormat = this.dataObject.SaveFormat;
                this.label_SaveFormat.Text = this.dataObject.SaveFormatDescription;

                IList<string> errorStrings = new List<string>();
                IList<string> warningStrings = new List<string>();
                this.dataObject.VerifySaveFilePath(ref errorStrings, ref warningStrings);
                // Warnings are echoed only when there are no errors; in both cases the chosen path
                // stays set.
                if (errorStrings.Count > 0)
                {
                    foreach (string errorString in errorStrings)
                    {
                        AcHelper.Editor().WriteMessage(errorString + Environment.NewLine);
                    }
                }
                else
                {
                    foreach (string warningString in warningStrings)
                    {
                        AcHelper.Editor().WriteMessage(warningString + Environment.NewLine);
                    }
                }
            }
        }

        private void Button_Scale_Click(object sender, EventArgs e)
        {
            double sca = Convert.ToDouble(textBox_Scale.Text);
            sca = ViewScale.AskScale(sca);
            dataObject.IScale = (int)System.Math.Round(sca);
            this.textBox_Scale.Text = this.dataObject.IScale.ToString();
        }

        private void Button_SelectWindow_Click(object sender, EventArgs e)
        {
            this.SelectCorner();
        }

        /// <summary>
        /// The form is hidden so the user can pick two corners in the drawing. If the pick returns
        /// null, nothing changes and the form is shown again.
        /// </summary>
        private void SelectCorner()
        {
            this.Hide();

            var extents = AcEditorUtils.SelectCorner();

            if (extents != null)
            {
                // The picked extents are stored and drawn. The area is rounded for display, so an
                // area of 1249.6 shows as "1250". Window mode is then checked and its dependent
                // controls are enabled, just as if the radio button had been clicked.
                this.dataObject.ExtentsSelectedWindow = extents;
                this.dataObject.ExtentsSelectedWindow.Draw();
                double area = this.dataObject.ExtentsSelectedWindow.Area();
                this.textBox_Area.Text = Math.Round(area).ToString();
                this.radioButton_UseCurrentSelection.Checked = false;
                this.radioButton_UseSelectedWindow.Checked = true;
                this.ApplyStateForSelection(true);
            }

            this.Show();
        }
        #endregion

        #region designer

        /// <summary>
        /// Designer layout: layout is suspended while property values are applied from the form's
        /// resources. The two header labels are locals, because no other code refers to them. The
        /// Cancel button is both the form's CancelButton and has DialogResult Cancel, so Escape
        /// closes the dialog too.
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
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            this.button_DigitizeRectangle.Click += new System.EventHandler(this.Button_SelectWindow_Click);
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
            this.Name = "AC_MAPTOACAD";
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
