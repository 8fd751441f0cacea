// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.UserControls.Utils.SaveRestoreSettings: a
// class whose public string, number and boolean properties are kept in the document's settings under
// the theme of its SettingsThemaName attribute, one key per property (its SettingsName, else its name).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Settings;

namespace Autodesk.Map.IM.Forms.UserControls.Utils
{
    public abstract class SaveRestoreSettings
    {
        /// <summary>The settings of the connection the instance was made for.</summary>
        protected SettingsBase Settings { get; private set; }

        private string Thema => GetType().GetCustomAttribute<SettingsThemaNameAttribute>()?.Thema ?? GetType().FullName;

        /// <summary>An instance for the document's connection, with its stored values loaded.</summary>
        public static T GetInstance<T>(Document document, Dependency dependency) where T : SaveRestoreSettings, new() =>
            GetInstance<T>(document.Connection, dependency);

        /// <summary>An instance for the connection, with its stored values loaded.</summary>
        public static T GetInstance<T>(TBConnection connection, Dependency dependency) where T : SaveRestoreSettings, new()
        {
            var settings = new T { Settings = new Database(connection) };
            settings.LoadSettings(dependency);
            return settings;
        }

        /// <summary>Reads the stored values into the properties; false when none is stored.</summary>
        public virtual bool LoadSettings(Dependency dependency)
        {
            var found = false;
            foreach (var property in Properties())
            {
                var text = Settings.ReadString(Thema, Key(property), dependency);
                if (text != null)
                {
                    property.SetValue(this, Convert.ChangeType(text, property.PropertyType, CultureInfo.InvariantCulture));
                    found = true;
                }
            }
            return found;
        }

        /// <summary>Writes the properties' values.</summary>
        public virtual void Save(Dependency dependency)
        {
            foreach (var property in Properties())
            {
                var value = property.GetValue(this);
                if (value != null)
                {
                    Settings.Write(Thema, Key(property), dependency, Convert.ToString(value, CultureInfo.InvariantCulture));
                }
            }
        }

        private System.Collections.Generic.IEnumerable<PropertyInfo> Properties() =>
            GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.DeclaringType != typeof(SaveRestoreSettings)
                    && p.GetCustomAttribute<SettingsIgnoreAttribute>() == null
                    && (p.PropertyType == typeof(string) || p.PropertyType.IsPrimitive));

        private static string Key(PropertyInfo property) => property.GetCustomAttribute<SettingsNameAttribute>()?.Name ?? property.Name;
    }
}
