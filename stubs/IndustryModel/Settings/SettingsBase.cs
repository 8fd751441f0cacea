// Stand-in for the Industry Model's Autodesk.Map.IM.Settings.SettingsBase: settings by theme and key,
// kept as rows of the TB_SETTINGS table (ITEMTHEMA in upper case, ITEMKEY, ITEMVALUE, USER_ID: the
// user for CurrentUser settings, else "ALL") of a document's database.
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Settings
{
    public abstract class SettingsBase
    {
        private readonly TBConnection connection;

        protected SettingsBase(TBConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>The stored value, or null when there is none.</summary>
        public string ReadString(string theme, string key, Dependency dependency) =>
            connection.TbSettings.GetSetting(theme, key, dependency.ToString(), null)?.Value;

        /// <summary>The stored value, or the default when there is none.</summary>
        public string ReadString(string theme, string key, Dependency dependency, string defaultValue) =>
            ReadString(theme, key, dependency) ?? defaultValue;

        /// <summary>Whether a value is stored.</summary>
        public bool Exists(string theme, string key, Dependency dependency) => ReadString(theme, key, dependency) != null;

        /// <summary>The stored value as a boolean ("True"/"False", "1"/"0"); the default when none is stored or it is no boolean.</summary>
        public bool ReadBoolean(string theme, string key, Dependency dependency, bool defaultValue)
        {
            var text = ReadString(theme, key, dependency);
            if (text == "1" || text == "0")
            {
                return text == "1";
            }
            return bool.TryParse(text, out var value) ? value : defaultValue;
        }

        /// <summary>The stored value as a number; the default when none is stored or it is no number.</summary>
        public long ReadInt64(string theme, string key, Dependency dependency, long defaultValue) =>
            long.TryParse(ReadString(theme, key, dependency), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

        /// <summary>The stored list (values separated by ";"); the default when none is stored.</summary>
        public System.Collections.Generic.IList<T> ReadCollection<T>(string theme, string key, Dependency dependency, System.Collections.Generic.IList<T> defaultValue = null)
        {
            var text = ReadString(theme, key, dependency);
            if (text == null)
            {
                return defaultValue;
            }
            var list = new System.Collections.Generic.List<T>();
            foreach (var item in text.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                list.Add((T)System.Convert.ChangeType(item, typeof(T), System.Globalization.CultureInfo.InvariantCulture));
            }
            return list;
        }

        /// <summary>Stores the list, values separated by ";".</summary>
        public void Write<T>(string theme, string key, Dependency dependency, System.Collections.Generic.IEnumerable<T> values) =>
            Write(theme, key, dependency, string.Join(";", System.Linq.Enumerable.Select(values, v => System.Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture))));

        /// <summary>The stored value as a number; the default when none is stored or it is no number.</summary>
        public int ReadInt32(string theme, string key, Dependency dependency, int defaultValue) =>
            int.TryParse(ReadString(theme, key, dependency), out var value) ? value : defaultValue;

        public bool ReadBoolean(string theme, string key, Dependency dependency) => ReadBoolean(theme, key, dependency, false);

        /// <summary>The values of a collection setting (its rows KEY:0, KEY:1, ... under the empty KEY row), in order.</summary>
        public string[] ReadCollectionString(string theme, string key, Dependency dependency) =>
            connection.TbSettings.GetCollection(theme, key, dependency.ToString());

        /// <summary>Writes a collection setting: an empty row under the key, the values in rows KEY:0, KEY:1, ...</summary>
        public void Write(string theme, string key, Dependency dependency, System.Collections.Generic.IEnumerable<string> values)
        {
            Write(theme, key, dependency, string.Empty);
            connection.TbSettings.SetCollection(theme, key, dependency.ToString(), values);
        }

        /// <summary>Deletes the setting (and the values of a collection setting).</summary>
        public void Delete(string theme, string key, Dependency dependency) => connection.TbSettings.Delete(theme, key, dependency.ToString());

        /// <summary>The stored value as a number; the default when none is stored or it is no number.</summary>
        public double ReadDouble(string theme, string key, Dependency dependency, double defaultValue) =>
            double.TryParse(ReadString(theme, key, dependency), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : defaultValue;

        public void Write(string theme, string key, Dependency dependency, double value) =>
            Write(theme, key, dependency, value.ToString(System.Globalization.CultureInfo.InvariantCulture));

        public void Write(string theme, string key, Dependency dependency, bool value) => Write(theme, key, dependency, value.ToString());

        public void Write(string theme, string key, Dependency dependency, long value) =>
            Write(theme, key, dependency, value.ToString(System.Globalization.CultureInfo.InvariantCulture));

        public void Write(string theme, string key, Dependency dependency, string value)
        {
            var setting = connection.TbSettings.GetSetting(theme, key, dependency.ToString(), null) ?? connection.TbSettings.Add(theme, key, dependency.ToString());
            setting.Value = value;
            connection.TbSettings.Update(setting);
        }
    }
}
