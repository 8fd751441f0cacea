using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.IM.API.Interlis2OID;
using BELDERIX.IM.API.Properties;
using System;

namespace BELDERIX.IM.API.Interlis2
{
    /// <summary>
    /// Option page for the INTERLIS 2 OID settings of the document: the OID type and the prefix that
    /// <see cref="Ili2OidChecker"/> reads. They are read when the page is first activated and
    /// written when it is left.
    /// </summary>
    public abstract class Ili2OptionPage : DocumentOptionPage
    {
        private readonly bool checkPrefix;
        private readonly Ili2OidChecker checker = new Ili2OidChecker();
        private readonly System.Windows.Forms.ComboBox oidTypeComboBox = new System.Windows.Forms.ComboBox { Name = "oidTypeComboBox", DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList };
        private readonly System.Windows.Forms.TextBox prefixTextBox = new System.Windows.Forms.TextBox { Name = "prefixTextBox", MaxLength = 20 };

        /// <param name="checkPrefix">A standard OID prefix must pass the prefix check before it is written.</param>
        protected Ili2OptionPage(bool checkPrefix)
        {
            this.checkPrefix = checkPrefix;
            Text = Resources.oidMenuTitle;
            oidTypeComboBox.Items.AddRange(Enum.GetNames(typeof(OidType)));
            var panel = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, FlowDirection = System.Windows.Forms.FlowDirection.TopDown };
            panel.Controls.AddRange(new System.Windows.Forms.Control[] { oidTypeComboBox, prefixTextBox });
            Controls.Add(panel);
            ActivatedFirstTime += Ili2OptionPage_ActivatedFirstTime;
            Unload += Ili2OptionPage_Unload;
        }

        public override void OnInitPage()
        {
            base.OnInitPage();
            MenuTitle = Resources.oidMenuTitle;
            Enabled = checkDMCodes(Document.DMCodes);
        }

        /// <summary>
        /// Whether the page applies to a document with these data models (a module whose models
        /// bring their own page answers false); a disabled page writes nothing.
        /// </summary>
        public virtual bool checkDMCodes(Autodesk.Map.IM.Data.DMCodes allCodes) => true;

        /// <summary>
        /// The stored values are shown even when the stored prefix fails the check.
        /// </summary>
        private void Ili2OptionPage_ActivatedFirstTime(object sender, EventArgs e)
        {
            checker.GetAndCheckOidTypeAndPrefix(Document.Settings, out var oidType, out var prefix);
            oidTypeComboBox.SelectedItem = oidType.ToString();
            prefixTextBox.Text = prefix;
        }

        private void Ili2OptionPage_Unload(object sender, Autodesk.Map.IM.Forms.Events.CancelEventArgs e)
        {
            if (e.Cancel || !IsWriteable || !Enabled)
            {
                return;
            }

            var oidType = oidTypeComboBox.SelectedItem as string ?? OidType.None.ToString();
            var prefixCheck = checker.CheckPrefix(prefixTextBox.Text);
            if (checkPrefix && oidType == OidType.STANDARDOID.ToString() && prefixCheck != TypeCheckPrefix.isOK)
            {
                Application.MessageBox(PrefixCheckMessage(prefixCheck) + Environment.NewLine + Resources.oidErrorMsgPrefixNotValidNotSaveSettings, MenuTitle, System.Windows.Forms.MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }

            Document.Settings.Write(Ili2OidChecker.SettingsThema, Ili2OidChecker.SettingsKeyOidType, Dependency.ALL, oidType);
            Document.Settings.Write(Ili2OidChecker.SettingsThema, Ili2OidChecker.SettingsKeyOidPrefix, Dependency.ALL, prefixTextBox.Text);
        }

        private static string PrefixCheckMessage(TypeCheckPrefix prefixCheck)
        {
            switch (prefixCheck)
            {
                case TypeCheckPrefix.ToShort:
                    return Resources.oidCtrlErrorMsgTooShort;
                case TypeCheckPrefix.ToLong:
                    return Resources.oidCtrlErrorMsgTooLong;
                case TypeCheckPrefix.NoneCH:
                    return Resources.oidCtrlErrorMsgNoneCH;
                case TypeCheckPrefix.NonePrefix:
                    return Resources.oidCtrlErrorMsgNonePrefix;
                default:
                    return Resources.oidCtrlErrorMsgIsValid;
            }
        }
    }
}
