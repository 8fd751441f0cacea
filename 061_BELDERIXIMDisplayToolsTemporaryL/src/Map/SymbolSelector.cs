/*
 * Runs a dialog in which the user picks one symbol setting from a combo box and, if enabled at
 * construction, a color, then confirms. A caller builds it with the color flag and fills the list
 * through AddSymbols. It may preset state with SetColor, LockFirstItem or AddError. After OK, the
 * caller reads the SelectedSetting and SelectedColor fields, which the combo box and color
 * handlers write. OK closes the form only when CheckForm finds a symbol selected and, when colors
 * are shown, a non-transparent color.
 */
using BELDERIX.IM.DisplayTools.TemporaryLayer.Controls;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Properties;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Map
{
    /// <summary>
    /// The symbol selector form.
    /// </summary>
    public partial class SymbolSelector : Form
    {
        /// <summary>
        /// Starts as Color.Transparent, the not-yet-chosen marker. It is updated by SetColor and by
        /// the color dialog.
        /// </summary>
        internal Color SelectedColor;
        /// <summary>
        /// Stays null until the combo box selection changes.
        /// </summary>
        internal Settings.Setting SelectedSetting;
        private bool showColor;

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolSelector"/> class.
        /// </summary>
        /// <param name="showColorPicker">if set to <c>true</c> [show color picker].</param>
        public SymbolSelector(bool showColorPicker)
        {
            // Controls must exist before InitForm touches panelColor and pbxColor. showColor must
            // also be assigned before InitForm reads it, or the panel stays hidden regardless of
            // the flag.
            InitializeComponent();
            this.showColor = showColorPicker;
            this.InitForm();
            this.SelectedColor = Color.Transparent;
        }

        private void InitForm()
        {
            this.panelColor.Visible = this.showColor;
            if (this.showColor)
            {
                // Transparent is what CheckForm treats as no color chosen, so the preview starts
                // invalid until a color is picked or set.
                this.pbxColor.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Adds symbols to the combo box.
        /// </summary>
        /// <param name="symbols">The symbols.</param>
        public void AddSymbols(IEnumerable<Settings.Setting> symbols)
        {
            // Appends without clearing, so calling this twice lists the symbols twice.
            foreach (var symbol in symbols)
            {
                // The combo box shows Name through the item's ToString, while the setting itself
                // is kept as Value.
                this.cbxSymbols.Items.Add(new ComboBoxItem<Settings.Setting>
                {
                    Text = symbol.Name,
                    Value = symbol
                });
            }
        }

        /// <summary>
        /// Adds an error label to the bottom of the form.
        /// </summary>
        /// <param name="message">The message.</param>
        public void AddError(String message)
        {
            this.errorLabel.Visible = true;
            this.errorLabel.Text = message;
        }

        /// <summary>
        /// Sets the color picker to the given value.
        /// </summary>
        /// <param name="color">The color.</param>
        public void SetColor(Color color)
        {
            // CheckForm validates the preview, not the field, so SetColor(Color.Transparent) keeps
            // OK blocked while the picker is shown.
            this.SelectedColor = color;
            this.pbxColor.BackColor = color;
        }

        /// <summary>
        /// Selects the first symbol and locks the symbol selector.
        /// </summary>
        public void LockFirstItem()
        {
            // Disabling does not suppress events: setting index 0 still raises
            // SelectedIndexChanged, which fills SelectedSetting. An empty list throws
            // ArgumentOutOfRangeException here.
            this.cbxSymbols.Enabled = false;
            this.cbxSymbols.SelectedIndex = 0;
        }

        private bool CheckForm()
        {
            // Clears marks from the previous attempt. Both checks then run without an early
            // return, so every missing value is flagged at once.
            this.errorProvider.Clear();
            bool isValid = true;

            if (this.cbxSymbols.SelectedItem == null)
            {
                this.errorProvider.SetError(this.cbxSymbols, Resources.EditForm_ErrSetValue);
                isValid = false;
            }

            if (this.showColor && this.pbxColor.BackColor == Color.Transparent)
            {
                this.errorProvider.SetError(this.selectColorButton, Resources.EditForm_ErrSetValue);
                isValid = false;
            }

            return isValid;
        }

        #region events
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.CheckForm())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Closes without setting DialogResult; when shown with ShowDialog, the caller receives
        /// Cancel.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnChooseColor_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the dialog is swallowed, leaving the previous color in place
                // and the form open.
                var dialog = new Autodesk.AutoCAD.Windows.ColorDialog();
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    var autodeskColor = dialog.Color.ColorValue;
                    var chosenColor = Color.FromArgb(autodeskColor.A, autodeskColor.R, autodeskColor.G, autodeskColor.B);
                    this.pbxColor.BackColor = chosenColor;
                    this.SelectedColor = chosenColor;
                }
            }
            catch (Exception)
            {
                // ignore;
            }
        }

        private void cbxSymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null when the index becomes -1, so .Value throws and the catch
                // keeps the earlier SelectedSetting.
                this.SelectedSetting = ((ComboBoxItem<Settings.Setting>)this.cbxSymbols.SelectedItem).Value;
            }
            catch (Exception)
            {
                // ignore
            }
        }
        #endregion
    }
}
