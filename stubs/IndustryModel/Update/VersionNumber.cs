// Stand-in for the Industry Model's Autodesk.Map.IM.Update.VersionNumber: the version a data model
// update brings a document to.
using System;

namespace Autodesk.Map.IM.Update
{
    public class VersionNumber : IComparable<VersionNumber>
    {
        public VersionNumber(int major, int minor, int build)
        {
            Version = new Version(major, minor, build);
        }

        internal Version Version { get; }

        public int CompareTo(VersionNumber other) => Version.CompareTo(other?.Version);

        public override string ToString() => Version.ToString();
    }
}
