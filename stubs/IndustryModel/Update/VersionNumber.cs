// Stand-in for the Industry Model's Autodesk.Map.IM.Update.VersionNumber: the version a data model
// update step brings the document to.
using System;

namespace Autodesk.Map.IM.Update
{
    public class VersionNumber : IComparable<VersionNumber>
    {
        public VersionNumber(int major, int minor, int build)
        {
            Major = major;
            Minor = minor;
            Build = build;
        }

        public int Major { get; }

        public int Minor { get; }

        public int Build { get; }

        internal Version Version => new Version(Major, Minor, Build);

        public int CompareTo(VersionNumber other) => (Major, Minor, Build).CompareTo((other.Major, other.Minor, other.Build));

        public override string ToString() => $"{Major}.{Minor}.{Build}";
    }
}
