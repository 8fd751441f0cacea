/*
 * Holds a named list of layer settings as read from an .flmc file; GetSettings returns the same
 * list as the public Settings field, and AddSetting skips null.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.CH.AcMgLayerMan.Model
{
    public class FdoLayerManagerDefinition
    {
        public string FdoVersion
        { get; set; }
        public string Name { get; set; }

        public IEnumerable<FdoLayerManagerSetting> GetSettings()
        {
            return this.Settings;
        }

        public void AddSetting(FdoLayerManagerSetting setting)
        {
            if (setting != null)
            {
                this.Settings.Add(setting);
            }
        }

        public List<FdoLayerManagerSetting> Settings = new List<FdoLayerManagerSetting>();

    }
}
