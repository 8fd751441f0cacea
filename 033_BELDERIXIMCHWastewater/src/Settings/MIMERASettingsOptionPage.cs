/*
 * Shows the wastewater settings page. The constructor fills two combo boxes with the display names
 * of the point and section calculation methods. On first activation, the shared WasteWaterSettings
 * instance is loaded from the document and its values are copied into the controls; this also
 * marks the page as ready to save. When the page unloads without being cancelled, each control
 * value that passes its check is written to the document settings as a local setting. The
 * singleton is then reloaded so it reflects the new values, and the document's dialogs are
 * unloaded. Nothing is written unless first activation has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.API;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Controllers;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.API.Core.Products;
using Autodesk.Map.IM.Forms;
using System.Threading;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Settings
{
    /// <summary>
    ///     For more information how to create settingspages, look at
    ///     http://help.autodesk.com/view/IMDK/2017/ENU/?guid=GUID-F21C0B61-F5EA-48F6-B784-FAC54538E520
    /// </summary>
    public partial class MIMERASettingsOptionPage : Autodesk.Map.IM.Forms.Desktop.DocumentOptionPage
    {
        #region Fields

        /// <summary>
        ///     Provides the lists of the available calculation methods
        /// </summary>
        private static readonly WasteWaterCalcLists wwSetContr = new WasteWaterCalcLists();

        /// <summary>
        /// Settings
        /// </summary>
        private WasteWaterSettings wwSettings = WasteWaterSettings.Instance;

        /// <summary>
        /// Indicates whether the dialog values were loaded and may be saved
        /// </summary>
        private bool isReadyToSave = false;

        /// <summary>
        ///     dictionary which stores all calculation of points methods
        /// </summary>
        private readonly Dictionary<string, int> PointsCalcList = wwSetContr.GetPointsCalcList();

        /// <summary>
        ///     dictionary which stores all calculation of sections methods
        /// </summary>
        private readonly Dictionary<string, int> SectionsCalcList = wwSetContr.GetSectionsCalcList();


        #endregion
        #region Initialize components

        /// <summary>
        ///     Initializes a new instance of the <see cref = "MIMERASettingsOptionPage" /> class.
        /// </summary>
        public MIMERASettingsOptionPage()
        {
            // Controls must exist before scaling is set; scaling is then fixed to
            // ControlHiPPIHelper's standard DPI in Dpi mode, and PerformLayout applies it to the
            // controls just created.
            InitializeComponent();
            AutoScaleDimensions = new SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = AutoScaleMode.Dpi;
            PerformLayout();

            //Set Dialog Events
            Load += MIMERASettingsOptionPage_Load;
            // Unload supplies CancelEventArgs, so the save handler can skip writing when the
            // unload was cancelled.
            Unload += MIMERASettingsOptionPage_Unload;
            ActivatedFirstTime += MIMERASettingsOptionPage_ActivatedFirstTime;

            //LoadComboBoxes
            foreach ( string tPoints in PointsCalcList.Keys )
            {
                // Only the dictionary keys are shown; the integer ids behind them are looked up
                // again on save (key to id) and on first activation (id to key).
                setPointsCalculationComboBox.Items.Add(tPoints);
            }

            foreach ( string tSections in SectionsCalcList.Keys )
            {
                setSectionCalculationComboBox.Items.Add(tSections);
            }
        }

        #endregion

        #region License methods

        /// <summary>
        ///     Method to test a license.
        /// </summary>
        /// <returns></returns>
        public sealed override bool LicenseAvailable()
        {
            // The product name comes from the assembly's AssemblyProductAttribute and is resolved
            // to a product whose Title is used for activation.
            System.Reflection.Assembly assembly = GetType().Assembly;
            String asmProductName = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), true).OfType<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(asmProductName);
            // If ProductManager knows no product of that name, the title passed on is null.
            String asmProductTitle = product?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, asmProductTitle, Properties.Resources.genModulName, false, false);
        }

        #endregion

        #region Dialog events

        /// <summary>
        ///     Called on Load event.
        /// </summary>
        /// <param name = "sender">sender object</param>
        /// <param name = "e">EventArgs</param>
        private void MIMERASettingsOptionPage_Load(object sender, EventArgs e)
        {
            //Load events
            Text = Properties.Resources.SetDlgWWSettingsMenuTitle;
            // Runs on Load, separately from ActivatedFirstTime, which fills the controls.
            piBo_Banner.Image = (Image)EmbResHelper.GetLogoSmallBitmap();
        }

        private void MIMERASettingsOptionPage_Unload(object sender, CancelEventArgs e)
        {
            // A cancelled unload leaves every stored setting unchanged.
            if (e.Cancel)
            {
                return;
            }
            // Before ActivatedFirstTime has run, the controls still hold designer defaults, and
            // writing them would overwrite the stored settings.
            if (!isReadyToSave)
            {
                return;
            }

            if (setPointsCalculationComboBox.SelectedItem != null)
            {
                int calcPointsDefault = -1;
                // The selected item is always one of the dictionary keys added in the constructor,
                // so the lookup yields that method's integer id.
                PointsCalcList.TryGetValue(setPointsCalculationComboBox.SelectedItem.ToString(), out calcPointsDefault);

                if (calcPointsDefault != -1)
                {
                    Document.Settings.Write(Properties.Resources.genSettingsThema, wwSettings.ItemKeyCalcPointsDef,
                        Dependency.Local, calcPointsDefault);
                }
            }
            

            if (setSectionCalculationComboBox.SelectedItem != null)
            {
                int calcSectionDefault = -1;
                SectionsCalcList.TryGetValue(setSectionCalculationComboBox.SelectedItem.ToString(),
                    out calcSectionDefault);
                if (calcSectionDefault != -1)
                {
                    Document.Settings.Write(Properties.Resources.genSettingsThema, wwSettings.ItemKeyCalcSectionDef,
                        Dependency.Local, calcSectionDefault);
                }
            }
            

            // The distance is stored as the typed text, and only when checkDoubleInput accepts it;
            // for example "2.5" is written, while "0", "-3" or an empty box keep the previously
            // stored value.
            if ((createSectionPointDefaultDistTextBox.Text.Length > 0) &&
                (checkDoubleInput(createSectionPointDefaultDistTextBox.Text)))
            {
                Document.Settings.Write(Properties.Resources.genSettingsThema, wwSettings.ItemKeyCreSecPointDefDist,
                    Dependency.Local, createSectionPointDefaultDistTextBox.Text);
            }

            // Yes is stored as 1 and No as 0; when neither button is checked, nothing is written.
            if ( (createSectionPointAutoYesRadioButton.Checked) || (createSectionPointAutoNoRadioButton.Checked) )
            {
                int createSectionPointAutoCreate = -1;

                if ( createSectionPointAutoYesRadioButton.Checked )
                {
                    createSectionPointAutoCreate = 1;
                }
                else if ( createSectionPointAutoNoRadioButton.Checked )
                {
                    createSectionPointAutoCreate = 0;
                }
                else
                {
                    createSectionPointAutoCreate = -1;
                }
                Document.Settings.Write(Properties.Resources.genSettingsThema, wwSettings.ItemKeyCreSecPointAutoCreate,
                    Dependency.Local, createSectionPointAutoCreate);
            }

            // Same 1/0 encoding as the auto-create pair, stored under the hide-empty-heights key.
            if ( (complexLabelHideHeightsYesRadioButton.Checked) || (complexLabelHideHeightsNoRadioButton.Checked) )
            {
                int labelHeightSetting = -1;

                if (complexLabelHideHeightsYesRadioButton.Checked)
                {
                    labelHeightSetting = 1;
                }
                else if (complexLabelHideHeightsNoRadioButton.Checked)
                {
                    labelHeightSetting = 0;
                }
                else
                {
                    labelHeightSetting = -1;
                }
                Document.Settings.Write(Properties.Resources.genSettingsThema, wwSettings.ItemKeyComplexLabelHideEmptyHeightsEnabled,
                    Dependency.Local, labelHeightSetting);
            }
            // Same 1/0 encoding, stored under the hide-identical-heights key.
            if ( (complexLabelHideIdenticalYesRadioButton.Checked) || (complexLabelHideIdenticalNoRadioButton.Checked) )
            {
                int labelIdenticalHeightSettings = -1;

                if (complexLabelHideIdenticalYesRadioButton.Checked)
                {
                    labelIdenticalHeightSettings = 1;
                }
                else if (complexLabelHideIdenticalNoRadioButton.Checked)
                {
                    labelIdenticalHeightSettings = 0;
                }
                else
                {
                    labelIdenticalHeightSettings = -1;
                }
                Document.Settings.Write(Properties.Resources.genSettingsThema, wwSettings.ItemKeyComplexLabelHideIdenticalHeightsEnabled,
                    Dependency.Local, labelIdenticalHeightSettings);
            }

            if (complexLabelDecimalFormatTextBox.Text != null)
            {
                // The format string is checked by formatting the sample 123.456 in the current
                // culture; an invalid format is not saved, and the stored format stays as it was.
                StringFormatValidatorResult validatorResult = StringFormatValidator.Validate(123.456M, complexLabelDecimalFormatTextBox.Text, Properties.Resources.ComplexLabelDefaultDecimalFormat, Thread.CurrentThread.CurrentCulture);
                if (validatorResult.IsValidFormat)
                {
                    Document.Settings.Write(Properties.Resources.genSettingsThema, wwSettings.ItemKeyComplexLabelDecimalFormat, Dependency.Local, complexLabelDecimalFormatTextBox.Text);
                }
            }

            // An empty separator box is not written, so clearing the box keeps the previous
            // separator.
            if (complexLabelSeparationCharTextBox != null && !string.IsNullOrEmpty(complexLabelSeparationCharTextBox.Text))
            { 
                Document.Settings.Write(Properties.Resources.genSettingsThema, wwSettings.ItemKeyComplexLabelSeparationChar,
                    Dependency.Local, complexLabelSeparationCharTextBox.Text);
            }

            //Update Settings
            wwSettings.LoadSetting(Document);

            // The settings singleton was reloaded just before this line from the values written
            // above, so later readers see the new settings.
            Document.Dialogs.UnloadAll(); //release dialog
        }

        private void MIMERASettingsOptionPage_ActivatedFirstTime(object sender, EventArgs e)
        {
            //Load Dialog components
            if (!wwSettings.IsLoadSettings)
            {
                // The singleton is loaded from the document only if it has not been loaded yet;
                // otherwise its current values are shown.
                wwSettings.LoadSetting(Document);
            }

            if (wwSettings.CalcPointsDefault != -1)
            {
                // This is a reverse lookup from the stored id to its display name; if no entry has
                // that id, Key is null and the combo box shows no text.
                string calcPointsStr = PointsCalcList.FirstOrDefault(x => x.Value == wwSettings.CalcPointsDefault).Key;
                setPointsCalculationComboBox.Text = calcPointsStr;
            }

            if (wwSettings.CalcSectionDefault != -1)
            {
                string calcSectionStr = SectionsCalcList.FirstOrDefault(x => x.Value == wwSettings.CalcSectionDefault)
                    .Key;
                setSectionCalculationComboBox.Text = calcSectionStr;
            }

            // The distance is shown with the current culture's number formatting, which is also
            // the culture checkDoubleInput parses with on save.
            createSectionPointDefaultDistTextBox.Text = wwSettings.CreateSecPointDefDist.ToString();

            // Both buttons of each pair are set explicitly, so exactly one is checked; this
            // satisfies the condition Unload uses before writing.
            createSectionPointAutoYesRadioButton.Checked = wwSettings.CreateSecPointAutoCreate;
            createSectionPointAutoNoRadioButton.Checked = !wwSettings.CreateSecPointAutoCreate;

            complexLabelHideIdenticalYesRadioButton.Checked = wwSettings.ComplexLabelHideIdenticalHeightsEnabled;
            complexLabelHideIdenticalNoRadioButton.Checked = ( !wwSettings.ComplexLabelHideIdenticalHeightsEnabled );

            complexLabelHideHeightsYesRadioButton.Checked = wwSettings.ComplexLabelHideEmptyHeightsEnabled;
            complexLabelHideHeightsNoRadioButton.Checked = ( !wwSettings.ComplexLabelHideEmptyHeightsEnabled );

            // Null stored values fall back to the resource defaults for the format and the
            // separator.
            complexLabelDecimalFormatTextBox.Text = wwSettings.ComplexLabelDecimalFormat ?? Properties.Resources.ComplexLabelDefaultDecimalFormat;
            complexLabelSeparationCharTextBox.Text = wwSettings.ComplexLabelSeparationChar ?? Properties.Resources.ComplexLabelDefaultSeparationChar;
            // The preview is refreshed directly because TextChanged does not fire when the
            // assigned text equals the current text.
            RefreshComplexLabelDecimalFormatSampleLabel(complexLabelDecimalFormatTextBox.Text);

            // The flag is set last, so a save can only happen after every control has been filled
            // from the settings.
            isReadyToSave = true;
        }

        private void ComplexLabelDecimalFormatTextBox_TextChanged(object sender, EventArgs e)
        {
            // The sample label updates on every keystroke, so an invalid format is visible before
            // the page is closed.
            RefreshComplexLabelDecimalFormatSampleLabel(complexLabelDecimalFormatTextBox.Text);
        }

        private void RefreshComplexLabelDecimalFormatSampleLabel(string text)
        {
            // The preview formats 12345.6789 in the current culture; when the format is invalid,
            // the label shows the invalid-format message instead of a sample.
            StringFormatValidatorResult validatorResult = StringFormatValidator.Validate(12345.6789M, text, Properties.Resources.ComplexLabelDefaultDecimalFormat, Thread.CurrentThread.CurrentCulture);
            if (validatorResult.IsValidFormat)
            {
                complexLabelDecimalFormatSampleLabel.Text = string.Format(Thread.CurrentThread.CurrentCulture, Properties.Resources.ComplexLabelDecimalFormatSampleText, validatorResult.FormatResult);
            }
            else
            {
                complexLabelDecimalFormatSampleLabel.Text = Properties.Resources.MIMERASettingsOptionPage_InvalidFormat;
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Returns true only when the text parses as a double in the current culture and is
        /// strictly greater than zero. For example, "1.5" gives true, while "0", "-1" and "x" give
        /// false.
        /// </summary>
        private bool checkDoubleInput(string checkString)
        {
            bool returnBool = false;

            var bObject = double.TryParse(checkString, out double dBool);

            if (!bObject)
            {
                returnBool = false;
            }
            else
            {
                if (dBool>0.0)
                {
                    returnBool = true;
                }
                else
                {
                    returnBool = false;
                }
            }
            return returnBool;
        }

        private void cSp_DefaultDist_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The text box's key arguments are passed to the page's own OnKeyPress before
            // filtering.
            base.OnKeyPress(e);

            // Only digits, '.' (46) and backspace (8) are let through; other keys are marked
            // handled and never reach the box. Pasted text bypasses this filter, which is why
            // Unload checks the value again.
            if (!char.IsDigit(e.KeyChar) && (e.KeyChar != (char)46) && (e.KeyChar != (char)8))
            {
                e.Handled = true;
            }
        }

        #endregion
    }
}
