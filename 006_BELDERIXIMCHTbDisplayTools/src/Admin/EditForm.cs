/*
 * Lets a user either create a new display setting by choosing an XML symbol file from the
 * configured repository folder, or edit an existing setting with its file, name and type locked.
 * After construction, one of the InitForm overloads has to run, because it fills the color list,
 * resets the color swatch to Transparent (meaning "not chosen") and sets addNew. Choosing a file
 * fills name, type and XML from the settings parsed out of the repository. Choosing a color sets
 * colorPictureBox, whose BackColor is the value that is both validated and saved. Save validates
 * the form, writes through Configuration.WriteSettingToDB and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using BELDERIX.IM.CH.TbDisplayTools.Settings;
using BELDERIX.IM.CH.TbDisplayTools.Settings.Exceptions;
using BELDERIX.IM.CH.TbDisplayTools.Properties;

using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.TbDisplayTools.Symbols;
using System.Drawing;
using System.IO;

namespace BELDERIX.IM.CH.TbDisplayTools.Admin
{
    public partial class EditForm : Form
    {
        private Settings.Configuration configuration;
        private Autodesk.Map.IM.Forms.Document document;
        /// <summary>
        /// Filled by ReadSymbolsFromRepo in the same order as the file combo items, and searched by
        /// file name when the selection changes.
        /// </summary>
        private List<Settings.Setting> settingsInRepo = new List<Settings.Setting>();
        /// <summary>
        /// True when creating a new setting; WriteSettingToDB receives its negation as the last
        /// argument.
        /// </summary>
        private bool addNew = false;

        ColorHelper colorHelper = new ColorHelper();

        public EditForm(Document doc, Configuration config)
        {
            this.InitializeComponent();
            this.configuration = config;
            this.document = doc;
        }

        internal void InitForm()
        {
            this.InitLabels();
            this.colorPictureBox.BackColor = Color.Transparent;

            ReadSymbolsFromRepo();

            addNew = true;
        }

        internal void InitForm(Setting setting)
        {
            this.InitLabels();
            this.colorPictureBox.BackColor = Color.Transparent;

            // A null setting marks the form as new, and LoadSetting then returns without touching
            // the controls.
            addNew = setting == null;

            this.LoadSetting(setting);
        }

        #region Init

        private void InitLabels()
        {
            this.typeLabel.Text = string.Empty;

            LoadColors();
        }

        #endregion Init

        #region CheckForm

        private bool CheckForm()
        {
            bool returnValue = true;

            errorProvider.Clear();

            if (String.IsNullOrEmpty(this.NameTextBox.Text))
            {
                errorProvider.SetError(this.NameTextBox, Resources.EditForm_ErrSetValue);
                returnValue = false;
            }

            if (this.fileCheckbox.SelectedItem == null)
            {
                errorProvider.SetError(this.fileCheckbox, Resources.EditForm_ErrSetValue);
                returnValue = false;
            }

            // Transparent is the value InitForm sets before any color is picked, so it stands for
            // a missing color.
            if (this.colorPictureBox.BackColor == Color.Transparent)
            {
                errorProvider.SetError(this.colorPictureBox, Resources.EditForm_ErrSetValue);
                returnValue = false;
            }

            return returnValue;
        }

        #endregion CheckForm

        private void ReadSymbolsFromRepo()
        {
            this.fileCheckbox.Items.Clear();

            if (!Directory.Exists(this.configuration.RepoPath))
            {
                return;
            }

            // Only files whose parsed Xml is non-null are listed, and each listed name and its
            // Setting are added together.
            foreach (string file in Directory.GetFiles(this.configuration.RepoPath, "*.xml"))
            {
                XmlSettingsReader reader = new XmlSettingsReader();
                
                Setting setting = reader.ReadSetting(file);

                if (setting.Xml != null)
                {
                    fileCheckbox.Items.Add(Path.GetFileName(file));
                    settingsInRepo.Add(setting);
                }
            }
        }

        private void LoadSetting(Setting setting)
        {
            if (setting == null)
            {
                return;
            }

            // In edit mode only the color and the default flag stay editable.
            DisableGuiElements();

            this.fileCheckbox.Items.Clear();                        
            this.fileCheckbox.Items.Add(setting.FileName);
            // Selecting index 0 fires cbxFile_SelectedIndexChanged. Unless the repository was
            // read, settingsInRepo is empty here, so the handler finds no match and blanks name,
            // type and XML. That is why those fields are assigned after this step.
            this.fileCheckbox.SelectedIndex = 0;

            this.NameTextBox.Text = setting.Name;
            this.typeLabel.Text = setting.Type.ToString();
            this.xmlTextBox.Text = setting.Xml.ToString();
            this.colorPictureBox.BackColor = setting.SymbolColor;

            this.fileCheckbox.SelectedText = setting.FileName;

            IsDefaultCheckbox.Checked = setting.isDefault;

        }

        private void DisableGuiElements()
        {
            this.fileCheckbox.Enabled = false;
            this.refreshButton.Enabled = false;
            this.typeLabel.Enabled = false;
            this.NameTextBox.Enabled = false;
        }

        #region EventHandler

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReadSymbolsFromRepo();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // CheckForm marks every invalid field with an error icon before returning, not just
            // the first one.
            if (CheckForm())
            {
                try
                {
                    // The last argument is true when an existing setting is being updated rather
                    // than added.
                    this.configuration.WriteSettingToDB(this.document, this.NameTextBox.Text, this.typeLabel.Text, 
                                                        this.fileCheckbox.SelectedItem.ToString(), IsDefaultCheckbox.Checked, this.colorPictureBox.BackColor, !addNew);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (SettingAlreadyExistsException ex)
                {
                    // A duplicate-name error is shown beside the name box and the form stays open
                    // for correction.
                    this.errorProvider.SetError(this.NameTextBox, ex.Message);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        private void cbxFile_SelectedIndexChanged(object sender, EventArgs ev)
        {
            try
            {
                // With no selected item this throws, and the empty catch leaves the fields as they
                // were.
                var selectedFileName = fileCheckbox.SelectedItem.ToString();
                Setting setting = this.settingsInRepo.Find(item => item.FileName.Equals(selectedFileName));
                // New entries are prefilled with the setting's DefaultName rather than its Name.
                this.NameTextBox.Text = setting == null ? null : setting.DefaultName;
                this.typeLabel.Text = setting == null ? null : setting.Type.ToString();
                this.xmlTextBox.Text = setting == null ? null : setting.Xml.ToString(); ;
            }
            catch (Exception)
            {
            }
        }

        private void LoadColors()
        {
            this.ColorCombobox.Items.AddRange(colorHelper.GetColorNames().ToArray());
        }

        #endregion EventHandler

        private void ColorCombobox_DrawItem(object sender, DrawItemEventArgs e )
        {
            //first we get the graphics and bounds of the passed drawitem-event
            Graphics g = e.Graphics;
            Rectangle rec = e.Bounds;


           
            //itemindex less zero? that would mean, no item at all is selected
            if (e.Index >= 0)
            {
                e.DrawBackground();

                string n = ((ComboBox)sender).Items[e.Index].ToString();

                using (Font f = new Font("Arial", 9, FontStyle.Regular))
                {
                    Color c = colorHelper.GetColorValueByName(n);
                    g.DrawString(n, f, Brushes.Black, rec.X, rec.Y);

                    using (SolidBrush sb = new SolidBrush(c))
                    {
                        // The swatch starts 110 pixels right of the item's left edge and is inset
                        // 5 pixels top and bottom; for example, a 20-pixel-high item gives a
                        // 10-pixel-high swatch.
                        g.FillRectangle(sb, rec.X + 110, rec.Y + 5, rec.Width - 10, rec.Height - 10);
                    }
                }
            }
        }

        private void ColorCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The picture box color set here is what CheckForm validates and what btnSave_Click
            // passes to WriteSettingToDB.
            this.colorPictureBox.BackColor = colorHelper.GetColorValueByName(ColorCombobox.SelectedItem.ToString());
        }
    }
}
