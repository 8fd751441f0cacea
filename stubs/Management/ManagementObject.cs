// Stand-in for System.Management.ManagementObject: one WMI object with its properties.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = new Dictionary<string, object>(properties, StringComparer.OrdinalIgnoreCase);
        }

        public object GetPropertyValue(string propertyName) => this[propertyName];

        /// <summary>
        /// A property that is not there throws ArgumentException here, while System.Management
        /// throws ManagementException.
        /// </summary>
        public object this[string propertyName] =>
            properties.TryGetValue(propertyName, out var value) ? value : throw new ArgumentException($"The object has no property {propertyName}.", nameof(propertyName));
    }
}
