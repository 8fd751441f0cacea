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

        public string Thema { get; }

        public string Key { get; }

        public string UserId { get; }

        public string Value { get; set; }
    }
}
