/*
 * Modal picker for one Setting from a combo box and, optionally, a color. The caller constructs it
 * with the color flag, fills the list through AddSymbols, may preselect with LockFirstItem or
 * SetColor, then shows it; after an OK result it reads SelectedSetting and SelectedColor. OK
 * closes the form only when CheckForm passes, which treats a Transparent preview as no color
 * chosen.
 */
using BELDERIX.IM.CH.TbDisplayTools.Controls;
using BELDERIX.IM.CH.TbDisplayTools.Properties;
using BELDERIX.IM.CH.TbDisplayTools.Settings;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.TbDisplayTools.Map
{
    public partial class SymbolSelector : Form
    {
        #region Variables

        internal Color SelectedColor;

        internal Setting SelectedSetting;

        private bool showColor;

        #endregion

        #region Constructor

        public SymbolSelector(bool showColorPicker)
        {
            this.InitializeComponent();
            // Must be set before InitForm, which reads it to show or hide the color panel.
            this.showColor = showColorPicker;
            this.InitForm();
            // Transparent means nothing chosen yet, matching the preview's initial BackColor that
            // CheckForm rejects.
            this.SelectedColor = Color.Transparent;
        }

        #endregion

        #region Methods

        private void InitForm()
        {
            this.panelColor.Visible = this.showColor;
            // Starts at the compact height and grows only when the color panel is shown.
            this.Height = 150;
            if (this.showColor)
            {
                this.pbxColor.BackColor = Color.Transparent;
                this.Height = 205;
            }
        }

        public void AddSymbols(IEnumerable<Setting> symbols)
        {
            foreach (var s in symbols)
            {
                this.cbxSymbols.Items.Add(new ComboBoxItem<Setting> { Text = s.Name, Value = s });
            }
        }

        public void AddError(string message)
        {
            this.errorLabel.Visible = true;
            this.errorLabel.Text = message;
        }

        public void SetColor(Color color)
        {
            this.SelectedColor = color;
            this.pbxColor.BackColor = color;
        }

        public void LockFirstItem()
        {
            this.cbxSymbols.Enabled = false;
            // Throws if AddSymbols added nothing; setting the index raises SelectedIndexChanged,
            // which fills SelectedSetting.
            this.cbxSymbols.SelectedIndex = 0;
        }

        #endregion

        #region Formchecks

        private bool CheckForm()
        {
            this.errorProvider.Clear();
            var errorFree = true;

            if (this.cbxSymbols.SelectedItem == null)
            {
                this.errorProvider.SetError(this.cbxSymbols, Resources.EditForm_ErrSetValue);
                errorFree = false;
            }

            // Reads the preview's BackColor, not SelectedColor; SetColor and the color dialog set
            // both together.
            if (this.showColor && this.pbxColor.BackColor == Color.Transparent)
            {
                this.errorProvider.SetError(this.selectColorButton, Resources.EditForm_ErrSetValue);
                errorFree = false;
            }

            return errorFree;
        }

        #endregion

        #region Controlevents

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (this.CheckForm())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnAbort_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnChooseColor_Click(object sender, System.EventArgs e)
        {
            try
            {
                var colorDialog = new Autodesk.AutoCAD.Windows.ColorDialog();
                if (DialogResult.OK == colorDialog.ShowDialog())
                {
                    var color = colorDialog.Color.ColorValue;
                    // Copies the AutoCAD color's channels into a System.Drawing Color for the
                    // preview and callers.
                    var setColor = Color.FromArgb(color.A, color.R, color.G, color.B);
                    this.pbxColor.BackColor = setColor;
                    this.SelectedColor = setColor;
                }
            }
            catch (System.Exception)
            {
                // ignored
            }
        }

        private void cbxSymbols_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Throws and is ignored when nothing is selected, leaving SelectedSetting
                // unchanged.
                this.SelectedSetting = ((ComboBoxItem<Setting>)this.cbxSymbols.SelectedItem).Value;
            }
            catch (System.Exception)
            {
                // ignored
            }

        }

        #endregion
    }
}
