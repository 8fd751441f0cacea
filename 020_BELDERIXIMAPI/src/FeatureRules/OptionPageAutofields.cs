/*
 * Shows four check boxes for the date and user autofield switches of one settings theme. The
 * constructor builds the layout and hooks two page events: the first activation fills the boxes
 * from the theme's shared DateSavingSettings and UserSavingSettings instances, and the unload
 * writes each box back under the key that instance exposes. Subclasses pick the theme and menu
 * title through the second constructor, or take the library defaults through the first.
 */
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.FeatureRules;

/// <summary>
/// Option page with the switches of the date and user feature rules of one settings theme. It shows
/// the stored switches when first activated and writes them back when it is left, under the keys
/// and dependencies that <see cref="DateSavingSettings"/> and <see cref="UserSavingSettings"/> read.
/// </summary>
public abstract class OptionPageAutofields : DocumentOptionPage
{
    /// <summary>
    /// Every GetInstance call and every Settings.Write uses this theme, so the page reads and
    /// writes the same place.
    /// </summary>
    private readonly string settingsTheme;
    private readonly string menuTitle;
    /// <summary>
    /// Field initializers run before the constructor body, so the boxes already exist when the
    /// constructor adds them to the panel; each box is named after its field.
    /// </summary>
    private readonly System.Windows.Forms.CheckBox dateCreationCheckBox = CreateCheckBox(nameof(dateCreationCheckBox), Resources.FRDescriptionDateCreationBI);
    private readonly System.Windows.Forms.CheckBox dateModificationCheckBox = CreateCheckBox(nameof(dateModificationCheckBox), Resources.FRDescriptionDateModificationBIBU);
    private readonly System.Windows.Forms.CheckBox userCreationCheckBox = CreateCheckBox(nameof(userCreationCheckBox), Resources.FRDescriptionUserCreationBI);
    private readonly System.Windows.Forms.CheckBox userModificationCheckBox = CreateCheckBox(nameof(userModificationCheckBox), Resources.FRDescriptionUserModificationBIBU);

    protected OptionPageAutofields()
        : this(Resources.genSettingsThema, Resources.SetDlgSettingsAutofieldsMenuTitle)
    {
    }

    protected OptionPageAutofields(string settingsTheme, string menuTitle)
    {
        this.settingsTheme = settingsTheme;
        this.menuTitle = menuTitle;
        Text = Resources.SetDlgSettingsAutofieldsPageTitle;
        // Docked to fill and flowing top-down, the panel stacks the four boxes in one column, each
        // sized to its text by AutoSize.
        var panel = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, FlowDirection = System.Windows.Forms.FlowDirection.TopDown };
        panel.Controls.AddRange(new System.Windows.Forms.Control[] { dateCreationCheckBox, dateModificationCheckBox, userCreationCheckBox, userModificationCheckBox });
        Controls.Add(panel);
        // The boxes are filled only on the first activation, so a later activation does not
        // overwrite what the user has ticked.
        ActivatedFirstTime += OptionPageAutofields_ActivatedFirstTime;
        Unload += OptionPageAutofields_Unload;
    }

    public override void OnInitPage()
    {
        base.OnInitPage();
        MenuTitle = menuTitle;
    }

    private void OptionPageAutofields_ActivatedFirstTime(object sender, EventArgs e)
    {
        var dateSavingSettings = DateSavingSettings.GetInstance(settingsTheme);
        var userSavingSettings = UserSavingSettings.GetInstance(settingsTheme);
        // LoadSetting refreshes the shared instance from the document before its flags are read,
        // so the boxes show the stored values and not whatever the instance held before.
        dateSavingSettings.LoadSetting(Document);
        userSavingSettings.LoadSetting(Document);
        dateCreationCheckBox.Checked = dateSavingSettings.DateCreationAutoSetEnabled;
        dateModificationCheckBox.Checked = dateSavingSettings.DateModificationAutoSetEnabled;
        userCreationCheckBox.Checked = userSavingSettings.UserCreationAutoSetEnabled;
        userModificationCheckBox.Checked = userSavingSettings.UserModificationAutoSetEnabled;
    }

    /// <summary>
    /// Nothing is written when the unload is cancelled or the page is read-only. The shared
    /// settings of the theme are read again, so the rules use the new switches at once.
    /// </summary>
    private void OptionPageAutofields_Unload(object sender, Autodesk.Map.IM.Forms.Events.CancelEventArgs e)
    {
        if (e.Cancel || !IsWriteable)
        {
            return;
        }

        var dateSavingSettings = DateSavingSettings.GetInstance(settingsTheme);
        var userSavingSettings = UserSavingSettings.GetInstance(settingsTheme);
        // Each value is stored as bool.ToString text, "True" or "False". The date switches go
        // under Dependency.Config and the user switches under Dependency.DocSpecSys; changing
        // either dependency changes where the switch is stored.
        Document.Settings.Write(settingsTheme, dateSavingSettings.DateCreationAutoSetEnabledKey, Dependency.Config, dateCreationCheckBox.Checked.ToString());
        Document.Settings.Write(settingsTheme, dateSavingSettings.DateModificationAutoSetEnabledKey, Dependency.Config, dateModificationCheckBox.Checked.ToString());
        Document.Settings.Write(settingsTheme, userSavingSettings.UserCreationAutoSetEnabledKey, Dependency.DocSpecSys, userCreationCheckBox.Checked.ToString());
        Document.Settings.Write(settingsTheme, userSavingSettings.UserModificationAutoSetEnabledKey, Dependency.DocSpecSys, userModificationCheckBox.Checked.ToString());
        dateSavingSettings.LoadSetting(Document);
        userSavingSettings.LoadSetting(Document);
    }

    private static System.Windows.Forms.CheckBox CreateCheckBox(string name, string text)
    {
        return new System.Windows.Forms.CheckBox { Name = name, Text = text, AutoSize = true };
    }
}
