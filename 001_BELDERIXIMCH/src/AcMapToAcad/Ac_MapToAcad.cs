/*
 * Shows a dialog for exporting the current map to a drawing file. It copies the settings of a
 * shared AcMapToAcad_DataObject into its controls and writes them back when either button closes
 * the form. The user picks a template, a target file and format, a scale, and either the current
 * selection or a rectangle drawn in the editor. On Export the data object checks both paths.
 * Errors go to the command line and a message box, and the form stays open until they are fixed;
 * with no errors the form closes with DialogResult.OK so the caller can read the updated data
 * object.
 */
using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.CH.AcMapToAcad.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.AcMapToAcad
{
    internal partial class Ac_MapToAcad : Form
    {
        /// <summary>
        /// Settings shared with the caller: the form fills its controls from this object and writes
        /// the user's choices back into it.
        /// </summary>
        private readonly AcMapToAcad_DataObject dataObject;

        public Ac_MapToAcad(ref AcMapToAcad_DataObject dataObject)
            : base()
        {
            // Must run before InitializeMembers, because it creates the controls that
            // InitializeMembers writes to.
            InitializeComponent();

            this.dataObject = dataObject;

            InitializeMembers();
        }

        private void InitializeMembers()
        {
            // A null path leaves the text box at its designer default.
            if (dataObject.DwtFilePath != null)
                this.textBox_SelectDrawing_Template.Text = dataObject.DwtFilePath.FullName;

            if (dataObject.SaveFilePath != null)
            {
                this.textBox_FileLocation.Text = dataObject.SaveFilePath.FullName;
                this.label_SaveFormat.Text = dataObject.SaveFormatDescription;
            }

            this.textBox_Scale.Text = dataObject.IScale.ToString();
            this.checkBox_openAfterCreated.Checked = dataObject.OpenAfterCreated;
            this.checkBox_XData.Checked = dataObject.CreateXData;
            this.checkBox_Clip.Checked = dataObject.Clip;
            this.checkBox_DrawExtents.Checked = dataObject.DrawExtents;

            // Defaults that stay in effect if SelectionType matches neither branch below.
            this.radioButton_UseCurrentSelection.Checked = true;
            this.radioButton_UseSelectedWindow.Checked = false;

            // The area box is only ever filled by SelectCorner and is never enabled for typing.
            this.textBox_Area.Enabled = false;

            // Each branch also enables or disables the window-only options, so the controls match
            // the selection mode stored in the data object.
            if (dataObject.SelectionType == AcMapToAcad_DataObject.eSelectionType.UseCurrentSelection)
            {
                this.radioButton_UseCurrentSelection.Checked = true;
                this.radioButton_UseSelectedWindow.Checked = false;

                this.ApplyStateForSelection(false);
            }
            else if (dataObject.SelectionType == AcMapToAcad_DataObject.eSelectionType.UseSelectedWindow)
            {
                this.radioButton_UseCurrentSelection.Checked = false;
                this.radioButton_UseSelectedWindow.Checked = true;

                this.ApplyStateForSelection(true);
            }

            // Scale
            if (dataObject.UseScale == true)
            {
                this.radioButton_UseScale.Checked = true;
                this.radioButton_UseScaleActual.Checked = false;
            }
            else
            {
                this.radioButton_UseScale.Checked = false;
                this.radioButton_UseScaleActual.Checked = true;
            }

            // Only the requested-scale box is editable; the actual scale from IScaleOri is shown
            // read-only whichever scale radio button is checked.
            this.textBox_Scale.Enabled = true;
            this.textBox_Scale_Actual.Enabled = false;

            this.textBox_Scale.Text = dataObject.IScale.ToString();
            this.textBox_Scale_Actual.Text = dataObject.IScaleOri.ToString();
        }

        /// <summary>
        /// Switches the options that only apply to a digitized window: the area label, clip, draw
        /// extents and the layer name box with its label.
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

        private void RadioButton_UseSelectedWindow_Click(Object sender, EventArgs e)
        {
            this.ApplyStateForSelection(true);

            // Area text that is not an integer, such as an empty box before any window was drawn,
            // starts the rectangle pick at once; a window already shown as a whole number is kept.
            int area = 0;
            if (!Int32.TryParse(this.textBox_Area.Text, out area))
            {
                SelectCorner();
            }
        }

        /// <summary>
        /// Copies the control values into the data object; Export and Cancel both call it before
        /// closing.
        /// </summary>
        private void UpdateDataObject()
        {
            // DWT
            if (string.IsNullOrEmpty(this.textBox_SelectDrawing_Template.Text))
            {
                dataObject.DwtFilePath = null;
            }
            else
            {
                dataObject.DwtFilePath = new System.IO.FileInfo(this.textBox_SelectDrawing_Template.Text);
            }

            // DWG
            if (dataObject.SaveFilePath == null)
            {
                if (string.IsNullOrEmpty(this.textBox_FileLocation.Text))
                {
                    dataObject.SaveFilePath = null;
                }
                else
                {
                    dataObject.SaveFilePath = new System.IO.FileInfo(this.textBox_FileLocation.Text);
                }
            }
            else
            {
                // An existing FileInfo is replaced only when the typed text differs from its
                // FullName, so a path chosen through the save dialog keeps its object; clearing
                // the box sets it to null.
                if (this.textBox_FileLocation.Text != dataObject.SaveFilePath.FullName)
                {
                    if (!string.IsNullOrEmpty(this.textBox_FileLocation.Text))
                    {
                        dataObject.SaveFilePath = new System.IO.FileInfo(this.textBox_FileLocation.Text);
                    }
                    else
                    {
                        dataObject.SaveFilePath = null;
                    }
                }
            }

            // Text that is no whole number keeps the previous scale.
            int scale;
            if (Int32.TryParse(this.textBox_Scale.Text, out scale))
            {
                dataObject.IScale = scale;
            }

            dataObject.OpenAfterCreated = checkBox_openAfterCreated.Checked;
            dataObject.CreateXData = checkBox_XData.Checked;
            dataObject.Clip = checkBox_Clip.Checked;

            // If neither radio button is checked, the previous SelectionType is kept.
            if (this.radioButton_UseCurrentSelection.Checked == true)
            {
                dataObject.SelectionType = AcMapToAcad_DataObject.eSelectionType.UseCurrentSelection;
            }
            else if (this.radioButton_UseSelectedWindow.Checked == true)
            {
                dataObject.SelectionType = AcMapToAcad_DataObject.eSelectionType.UseSelectedWindow;
            }

            dataObject.DrawExtents = checkBox_DrawExtents.Checked;

            // UseScale?
            if (this.radioButton_UseScale.Checked == true)
            {
                dataObject.UseScale = true;
            }
            else
            {
                dataObject.UseScale = false;
            }
        }

        /// <summary>
        /// Writes the form values back first, so the checks below see what the user typed rather
        /// than the values from when the form opened.
        /// </summary>
        private void Button_Export_Click(object sender, EventArgs e)
        {
            UpdateDataObject();

            // Check Dwt File Path
            IList<string> errorMessageList = new List<string>();
            IList<string> logMessageList = new List<string>();

            this.dataObject.VerifyDwtFilePath(ref errorMessageList);
            this.dataObject.VerifySaveFilePath(ref errorMessageList, ref logMessageList);

            // Log messages are printed even when errors follow.
            foreach (string logMessage in logMessageList)
            {
                Ac.WriteMessageToCmdLine(logMessage);
            }

            // Each error is written to the command line and also collected, one per line, for a
            // single message box; the form stays open so the user can correct the input.
            if (errorMessageList.Count > 0)
            {
                string errorMessages = string.Empty;

                foreach (string errorMessage in errorMessageList)
                {
                    Ac.WriteMessageToCmdLine(errorMessage);
                    errorMessages += errorMessage;
                    errorMessages += Environment.NewLine;
                }

                System.Windows.Forms.MessageBox.Show(errorMessages, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                this.ApplyViewScale();

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The current control values are still written to the data object, while
        /// DialogResult.Cancel tells the caller not to export.
        /// </summary>
        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            UpdateDataObject();

            DialogResult = System.Windows.Forms.DialogResult.Cancel;

            EditorUtils.Redraw();

            Close();
        }

        private void Button_ApplyScale_Click(object sender, EventArgs e)
        {
            ApplyViewScale();
        }

        private void ApplyViewScale()
        {
            int currentScale = ViewScale.GetViewScaleRounded();
            int scale = this.dataObject.IScale;
        }

        private void TextBox_Scale_Leave(object sender, EventArgs e)
        {
            this.ApplyViewScale();
            // Moves focus to the Export button after the scale box is left.
            this.button_Export.Focus();
        }

        private void Button_SelectDrawingTemplate_Click(object sender, EventArgs e)
        {
            // Opens in the folder of the current template with its file name preselected, when one
            // is set.
            var openFileDialog = new OpenFileDialog();

            var file = this.dataObject.DwtFilePath;
            if (file != null)
            {
                openFileDialog.InitialDirectory = file.DirectoryName;
                openFileDialog.FileName = file.Name;
            }

            // Set filter options and filter index.
            openFileDialog.Filter = Resources.FileBrowseFilterDWT + "|" + Resources.FileBrowseFilterExtensionDWT + "|" +
                                    Resources.FileBrowseFilterAllFiles + "|" + Resources.FileBrowseFilterExtensionAllFiles;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A confirmed choice updates both the text box and the data object at once;
                // verification errors go only to the editor command line, with no message box.
                this.textBox_SelectDrawing_Template.Text = openFileDialog.FileName;
                this.dataObject.DwtFilePath = new System.IO.FileInfo(openFileDialog.FileName);

                IList<string> errorMessageList = new List<string>();

                this.dataObject.VerifyDwtFilePath(ref errorMessageList);

                if (errorMessageList.Count > 0)
                {
                    foreach (string errorMessage in errorMessageList)
                    {
                        Ac.Editor().WriteMessage(errorMessage + Environment.NewLine);
                    }
                }
            }
        }

        private void Button_FileLocation_Click(object sender, EventArgs e)
        {
            // Starts from the folder and name of the current target file, if any.
            var saveFileDialog = new SaveFileDialog();

            var file = this.dataObject.SaveFilePath;
            if (file != null)
            {
                saveFileDialog.InitialDirectory = file.DirectoryName;
                saveFileDialog.FileName = file.Name;
            }

            // Set filter options and filter index.
            saveFileDialog.Filter = Resources.FileBrowseFilterDwg2018 + "|" + Resources.FileBrowseFilterExtensionDWG          + "|" +
                                    Resources.FileBrowseFilterDxf2018 + "|" + Resources.FileBrowseFilterExtensionDXF          + "|" +
                                    Resources.FileBrowseFilterDwg2013 + "|" + Resources.FileBrowseFilterExtensionDWG          + "|" +
                                    Resources.FileBrowseFilterDxf2013 + "|" + Resources.FileBrowseFilterExtensionDXF          + "|" +
                                    Resources.FileBrowseFilterDwg2010 + "|" + Resources.FileBrowseFilterExtensionDWG          + "|" +
                                    Resources.FileBrowseFilterDxf2010 + "|" + Resources.FileBrowseFilterExtensionDXF          + "|" +
                                    Resources.FileBrowseFilterDwg2007 + "|" + Resources.FileBrowseFilterExtensionDWG          + "|" +
                                    Resources.FileBrowseFilterDxf2007 + "|" + Resources.FileBrowseFilterExtensionDXF          + "|" +
                                    Resources.FileBrowseFilterDwg2004 + "|" + Resources.FileBrowseFilterExtensionDWG          + "|" +
                                    Resources.FileBrowseFilterDxf2004 + "|" + Resources.FileBrowseFilterExtensionDXF          + "|" +
                                    Resources.FileBrowseFilterDwg2000 + "|" + Resources.FileBrowseFilterExtensionDWG          + "|" +
                                    Resources.FileBrowseFilterDxf2000 + "|" + Resources.FileBrowseFilterExtensionDXF          + "|" +
                                    Resources.FileBrowseFilterAllFiles + "|" + Resources.FileBrowseFilterExtensionAllFiles;
            // Reselects the format entry the user chose last time.
            saveFileDialog.FilterIndex = this.dataObject.DwgFilterIndex;

            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.textBox_FileLocation.Text = saveFileDialog.FileName;
                this.dataObject.SaveFilePath = new System.IO.FileInfo(saveFileDialog.FileName);
                // Stores the chosen entry so the save-format description and the next dialog can
                // follow it.
                this.dataObject.DwgFilterIndex = saveFileDialog.FilterIndex;

                this.dataObject.SaveFormat = this.dataObject.SaveFormat;
                this.label_SaveFormat.Text = dataObject.SaveFormatDescription;

                IList<string> errorMessageList = new List<string>();
                IList<string> logMessageList = new List<string>();

                this.dataObject.VerifySaveFilePath(ref errorMessageList, ref logMessageList);

                // Errors are printed and the log messages are then left out; with no errors only
                // the log messages are printed.
                if (errorMessageList.Count > 0)
                {
                    foreach (string errorMessage in errorMessageList)
                    {
                        Ac.Editor().WriteMessage(errorMessage + Environment.NewLine);
                    }
                }
                else
                {
                    foreach (string logMessage in logMessageList)
                    {
                        Ac.Editor().WriteMessage(logMessage + Environment.NewLine);
                    }
                }
            }
        }

        private void Button_Scale_Click(object sender, EventArgs e)
        {
            double newScale = Convert.ToDouble(this.textBox_Scale.Text);

            // Prompts on the command line with the typed value as the default; ViewScale.AskScale
            // returns that default on Enter, on cancel or for any value not above zero.
            double val = ViewScale.AskScale(newScale);

            // Rounded to a whole number with banker's rounding: 2500.6 gives 2501, 2500.5 gives
            // 2500.
            this.dataObject.IScale = (int) System.Math.Round(val);
            this.textBox_Scale.Text = this.dataObject.IScale.ToString();
        }

        private void button_SelectWindow_Click(object sender, EventArgs e)
        {
            this.SelectCorner();
        }

        /// <summary>
        /// Hides the modal form so the user can pick points in the drawing, then shows it again
        /// whether or not a window was picked.
        /// </summary>
        private void SelectCorner()
        {
            Hide();
            WExtents window = EditorUtils.SelectCorner();
            // A null result leaves the previous window, area and radio buttons untouched.
            if (window != null)
            {
                this.dataObject.ExtentsSelectedWindow = window;
                this.dataObject.ExtentsSelectedWindow.Draw();

                var area = this.dataObject.ExtentsSelectedWindow.Area();

                // The area is shown as a whole number, which lets a later click on the window
                // radio button accept it without prompting again.
                this.textBox_Area.Text = Math.Round(area).ToString();

                // Picking a window switches the form to window selection and enables its options.
                this.radioButton_UseCurrentSelection.Checked = false;
                this.radioButton_UseSelectedWindow.Checked = true;

                this.ApplyStateForSelection(true);
            }
            Show();
        }
    }
}
