// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TbSetting: one row of the TB_SETTINGS table.
namespace Autodesk.Map.IM.Data
{
    public class TbSetting
    {
        internal TbSetting(string thema, string key, string userId, string value)
        {
            Thema = thema;
            Key = key;
            UserId = userId;
            Value = value;
        }

        /// <summary>A new row of the settings table; it reaches the table with TbSettingCollection.Insert.</summary>
        public TbSetting(string theme, string key, string userId, string machineId, string value)
            : this(theme, key, userId, value)
        {
            MachineId = machineId;
        }

        public string Thema { get; }

        public string Theme => Thema;

        /// <summary>The machine the setting is for; null for every machine (the table keeps no other).</summary>
        public string MachineId { get; }

        public string Key { get; }

        public string UserId { get; }

        public string Value { get; set; }
    }
}
