/*
 * Attaches a Theme and Key pair to a property; the attribute is allowed on properties only.
 */
using System;

namespace BELDERIX.IM.DORVIVIO.BOXtools.SettingsOverview {
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SettingsKeyAttribute : Attribute {
        public string Theme { get; set; }
        public string Key { get; set; }
    }
}
