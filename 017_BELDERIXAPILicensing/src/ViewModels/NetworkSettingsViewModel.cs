/*
 * View model for a proxy settings window: it loads values from the shared proxy settings storage,
 * exposes them as change-notifying properties for binding, and writes them back. Init fills the
 * properties from the stored settings, or from defaults when nothing is stored, and splits the
 * stored URI into a host and a port. Save recombines host and port into one URI and persists it
 * together with the credentials. ClearSettings deletes the stored settings after a Yes/No
 * confirmation and reloads, while ClearPassword removes only the password.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using BELDERIX.API.Licensing.Net.Proxy.Models;
using BELDERIX.API.Licensing.Net.Proxy.Storage;
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;
using BELDERIX.API.Licensing.Properties;
using System.Text.RegularExpressions;

namespace BELDERIX.API.Licensing.ViewModels
{
    public sealed class NetworkSettingsViewModel : INotifyPropertyChanged
    {
        #region PublicEvents

        public event PropertyChangedEventHandler PropertyChanged;
        public Action<bool> SuccessAndCloseCallBack;

        #endregion

        #region PublicProperties

        /// <summary>
        /// Title and WindowTitle are plain auto-properties that raise no change notification, so
        /// they must be set before the view binds to them, as Init does.
        /// </summary>
        public string Title { get; set; }
        public string WindowTitle { get; set; }

        private string proxyName;
        public string ProxyName 
        {
            get { return proxyName; }
            set { proxyName = value; OnPropertyChanged(); }
        }

        private string port;
        public string Port 
        {
            get { return port; }
            set { port = value; OnPropertyChanged(); }
        }

        private bool proxyEnabled;
        /// <summary>
        /// Is Proxy settings enabled?
        /// </summary>
        public bool ProxyEnabled 
        {
            get { return proxyEnabled; }
            set { proxyEnabled = value; OnPropertyChanged(); }
        }

        private string user;
        public string User 
        {
            get { return user; }
            set { user = value; OnPropertyChanged(); }
        }

        private string domain;
        public string Domain
        {
            get { return domain; }
            set { domain = value; OnPropertyChanged(); }
        }

        private string password;
        public string Password
        {
            get { return password; }
            set { password = value; OnPropertyChanged(); }
        }

        #endregion

        public NetworkSettingsViewModel()
        {
            Init();
        }

        private void Init()
        {
            // A null result means nothing is stored, so the else branch supplies defaults instead.
            var readSettings = ProxySettingsStorageSingleton.GetInstance().ReadProxySettings();
            if (readSettings != null)
            {
                ProxyEnabled = readSettings.ProxyEnabled;

                InitializeUri(readSettings);
                
                Domain = readSettings.ProxyCredentialsDomain;
                User = readSettings.ProxyUserName;
                Password = readSettings.ProxyPassword; 
            }
            else
            {
                ProxyEnabled = false;
                ProxyName = string.Empty;
                Port = "8888";
                Domain = string.Empty;
                User = string.Empty;
                Password = string.Empty;
            }
                // The titles come from resources in both branches, independent of what is stored.
                Title = Resources.NetworkSettingsWindow_Title;
                WindowTitle = Resources.NetworkSettingsWindow_WindowTitle;
            
        }

        /// <summary>
        /// Resets host and port to defaults first, so an empty URI or one with no colon ends with
        /// ProxyName "" and Port "8888". The greedy proxy group makes the split happen at the last
        /// colon. For example, "myproxy:8080" gives ProxyName "myproxy" and Port "8080".
        /// </summary>
        private void InitializeUri(ProxySettings settings)
        {
            //Default port
            ProxyName = string.Empty;
            Port = "8888";
            var proxyUri = "(?<proxy>(?:.)*)(:)(?<port>(?:\\d)*)";

            if (string.IsNullOrEmpty(settings.ProxyUri))
            {
                return;
            }

            if (Regex.IsMatch(settings.ProxyUri, proxyUri, RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline))
            {
                Match m = Regex.Match(settings.ProxyUri, proxyUri, RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
                ProxyName = m.Groups["proxy"].ToString();
                Port = m.Groups["port"].ToString();
            }
        }

        public void Save()
        {
            ProxySettingsStorageSingleton proxySettingsStorage = ProxySettingsStorageSingleton.GetInstance();
            // Starts from the stored settings, so fields this window does not edit keep their
            // stored values.
            ProxySettings settings = proxySettingsStorage.ReadProxySettings() ?? new ProxySettings();

            settings.ProxyEnabled = ProxyEnabled;

            settings.ProxyUri = ProxyName;
            // The port is appended only when it parses as a positive Int32. For example, ProxyName
            // "myproxy" with Port "8080" saves "myproxy:8080", while "", "0", "-1" or "abc" save
            // just "myproxy".
            if (IsValidPort())
            {
                settings.ProxyUri = settings.ProxyUri + ":" + Port;
            }

            settings.ProxyCredentialsDomain = Domain;
            // A module name is filled in only when none is stored, so an existing value is kept.
            if (string.IsNullOrEmpty(settings.ProxyModuleName))
            {
                settings.ProxyModuleName = "BELDERIX.API.Licensing.Net.Proxy.BasicLicenseProxy, BELDERIX.API.Licensing";
            }
            settings.ProxyPassword = Password;
            settings.ProxyUserName = User;
            proxySettingsStorage.SaveProxySettings(settings);
        }

        private bool IsValidPort()
        {
            return !string.IsNullOrWhiteSpace(Port) && Int32.TryParse(Port, out int port) && port > 0;
        }

        public void ClearSettings()
        {
            var result = System.Windows.Forms.MessageBox.Show(Resources.NetworkSettingsWindow_ConfirmDeleteSettingsTitle,
                 Resources.NetworkSettingsWindow_ConfirmDeleteSettings, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Deletion happens only on Yes. Init then re-reads storage, so every bound property is
            // refreshed from whatever remains, or from defaults.
            if (result == DialogResult.Yes)
            {
                ProxySettingsStorageSingleton.GetInstance().DeleteProxySettings();
                Init();
            }
        }

        public void ClearPassword()
        {
            // Only the password is affected. The property is cleared so the view matches storage,
            // and a later Save writes the empty value.
            ProxySettingsStorageSingleton.GetInstance().DeletePassword();
            Password = "";
        }

        /// <summary>
        /// CallerMemberName fills in the calling setter's name, so each property raises the
        /// notification for itself without passing its name.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
