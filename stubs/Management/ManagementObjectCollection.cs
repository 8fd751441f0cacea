// Stand-in for System.Management.ManagementObjectCollection: the objects a query found.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// Unlike System.Management's, this has no Count and no Dispose.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects)
        {
            this.objects = new List<ManagementObject>(objects);
        }

        public IEnumerator GetEnumerator() => objects.GetEnumerator();
    }
}
