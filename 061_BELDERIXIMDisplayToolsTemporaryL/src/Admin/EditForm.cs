/*
 * Lets a user create or edit a display setting: choose a symbol XML file from the repository
 * folder, name it, pick a color, mark it as default, and save it through
 * Configuration.WriteSettingToDB. After construction the caller must call one of the InitForm
 * overloads. The parameterless one scans the repository into the file list. The Setting overload
 * fills the fields from an existing setting and locks the fields that identify it. Choosing a file
 * copies that file's default name, type and XML into the form. The chosen color is held in the
 * picture box's BackColor, which validation and saving both read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Properties;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Exceptions;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Symbols;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Admin
{
    public partial class EditForm : Form
    {
        private Configuration configuration;
        private Document document;
        /// <summary>
        /// Created and attached to the form by InitializeComponent; marks fields that fail
        /// validation or saving.
        /// </summary>
        private ErrorProvider errorProvider;
        /// <summary>
        /// Passed negated as the last argument of WriteSettingToDB, so it is true only when saving
        /// creates a new setting.
        /// </summary>
        private bool addNew = false;
        /// <summary>
        /// Kept alongside the file combo box: a file is added to both or to neither, so a file name
        /// picked in the combo box can always be looked up here.
        /// </summary>
        List<Setting> settingsInRepo = new List<Setting>();
        private ColorHelper colorHelper = new ColorHelper();

        public EditForm(Document doc, Configuration config)
        {
            InitializeComponent();
            configuration = config;
            document = doc;
        }

        internal void InitForm()
        {
            InitLabels();
            // Transparent means no color has been chosen yet, and CheckForm rejects it.
            colorPictureBox.BackColor = Color.Transparent;
            ReadSymbolsFromRepo();
            addNew = true;
        }
        internal void InitForm(Setting setting)
        {
            InitLabels();
            colorPictureBox.BackColor = Color.Transparent;
            // A null setting means a new one. LoadSetting then returns at once, so the fields stay
            // empty.
            addNew = (setting == null);
            LoadSetting(setting);
        }

        private void InitLabels()
        {
            typeLabel.Text = String.Empty;
            LoadColors();
        }
        

        private bool CheckForm()
        {
           
            bool isAllOk = true;
            // Stale marks are cleared first. All three checks then run without stopping early, so
            // every missing field is marked at once.
            errorProvider.Clear();

            if (String.IsNullOrEmpty(NameTextBox.Text))
            {
                errorProvider.SetError(NameTextBox, Resources.EditForm_ErrSetValue);
                isAllOk = false;
            }
            if (fileCheckbox.SelectedItem == null)
            {
                errorProvider.SetError(fileCheckbox, Resources.EditForm_ErrSetValue);
                isAllOk = false;
            }
            if (colorPictureBox.BackColor == Color.Transparent)
            {
                errorProvider.SetError(colorPictureBox, Resources.EditForm_ErrSetValue);
                isAllOk = false;
            }

            return isAllOk;
        }


        private void ReadSymbolsFromRepo()
        {
            fileCheckbox.Items.Clear();
            settingsInRepo.Clear();

            // A missing folder leaves both the combo box and the list empty.
            if (!System.IO.Directory.Exists(configuration.RepoPath))
            {
                return;
            }
            string[] files = System.IO.Directory.GetFiles(configuration.RepoPath, "*.xml");
            foreach (var file in files)
            {
                XmlSettingsReader reader = new XmlSettingsReader();
                var setting = reader.ReadSetting(file);
                // Files whose setting has no XML are not offered.
                if (setting.Xml != null)
                {
                    fileCheckbox.Items.Add(System.IO.Path.GetFileName(file));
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
             // An existing setting keeps its file, type and name; only the color and the default
             // flag stay editable.
             DisableGuiElements();
            
            fileCheckbox.Items.Clear();
             fileCheckbox.Items.Add(setting.FileName);
             // Setting the index raises cbxFile_SelectedIndexChanged. settingsInRepo was not
             // filled on this path, so that handler finds no match and blanks the fields. The
             // lines after this one must therefore come later, so they overwrite those blanks.
             fileCheckbox.SelectedIndex = 0;
             NameTextBox.Text = setting.Name;
             typeLabel.Text = setting.Type.ToString();
             xmlTextBox.Text = setting.Xml.ToString();
             colorPictureBox.BackColor = setting.SymbolColor;
             fileCheckbox.SelectedText = setting.FileName;
             IsDefaultCheckbox.Checked = setting.isDefault;
        }

        /// <summary>
        /// Filename and type will not be modified later
        /// </summary>
        private void DisableGuiElements()
        {
            fileCheckbox.Enabled = false;
            refreshButton.Enabled = false;
            typeLabel.Enabled = false;
            NameTextBox.Enabled = false;
        }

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
          
                // On success DialogResult is OK, so the caller can tell a saved form from a
                // cancelled one.
                if (CheckForm())
                {
                    try
                    {
                        configuration.WriteSettingToDB(document, NameTextBox.Text, typeLabel.Text,
                            fileCheckbox.SelectedItem.ToString(), IsDefaultCheckbox.Checked, colorPictureBox.BackColor, !addNew);
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                    catch (SettingAlreadyExistsException alreadyExists)
                    {
                        // A duplicate setting is reported beside the name box and the form stays
                        // open, so the user can rename it.
                        errorProvider.SetError(NameTextBox, alreadyExists.Message);
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is shown in full in a message box, and the form stays
                        // open.
                        System.Windows.Forms.MessageBox.Show(ex.ToString());
                    }
                }
            
        }

        private void cbxFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any exception in this handler, such as one from a null SelectedItem, is discarded
            // and leaves the fields as they were.
            try
            {
                // get all information from file that has been selected 
                string selectedFileName = fileCheckbox.SelectedItem.ToString();
                // Find returns null when no loaded setting matches, and the null-conditional reads
                // below then set the fields to null.
                var selectedSettings = settingsInRepo.Find(item => item.FileName.Equals(selectedFileName));
                NameTextBox.Text = selectedSettings?.DefaultName;
                typeLabel.Text = selectedSettings?.Type.ToString();
                xmlTextBox.Text = selectedSettings?.Xml.ToString();
            }
            catch (Exception)
            {
            }
        }
        //----------------------------------SelectColorBox-----------------------------------

        private void LoadColors()
        {
            ColorCombobox.Items.AddRange(colorHelper.GetColorNames().ToArray());
        }

        private void ColorCombobox_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = e.Bounds;

            // An index of -1 means there is no item to draw, so nothing is painted.
            if (e.Index >= 0)
            {
                //highlight colored row
                e.DrawBackground();

                // text
                string n = ((ComboBox)sender).Items[e.Index].ToString();

                using (Font font = new Font("Arial", 9.0f, FontStyle.Regular))
                {
                    Color c = colorHelper.GetColorValueByName(n);
                    g.DrawString(n, font, Brushes.Black, rect.X, rect.Y);

                    using (SolidBrush brush = new SolidBrush(c))
                    {
                        // The name is drawn at the left of the row and the swatch starts 110 px
                        // from its left edge, inset 5 px top and bottom. For example, a row 20 px
                        // high gives a swatch 10 px tall.
                        g.FillRectangle(brush, rect.X + 110, rect.Y + 5, rect.Width - 10, rect.Height - 10);
                    }
                }
            }
        }

        private void ColorCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This copies the chosen color into the picture box, where CheckForm and btnSave_Click
            // read it.
            colorPictureBox.BackColor = colorHelper.GetColorValueByName(ColorCombobox.SelectedItem.ToString()); 
        }
    }
}
