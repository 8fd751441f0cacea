namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Root object of a configuration file: a named list of layer presets.
    /// </summary>
    public class FdoLayerManagerDefinition
    {
        ///This is the FDO validation version that this configuration file is intended for.
        public string FdoVersion { get; set; }

        ///This is a name for the configuration file for use by users.
        public string Name { get; set; }

        /// <summary>
        /// A public field so XmlSerializer reads and writes it as the list of settings.
        /// </summary>
        public List<FdoLayerManagerSetting> Settings = new List<FdoLayerManagerSetting>();

        public IEnumerable<FdoLayerManagerSetting> GetSettings()
        {
            return this.Settings;
        }
        /// <summary>
        /// Null settings are dropped silently.
        /// </summary>
        public void AddSetting(FdoLayerManagerSetting setting)
        {
            if (setting != null)
            {
                this.Settings.Add(setting);
            }
        }
    }
}
