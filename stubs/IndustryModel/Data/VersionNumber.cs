// Stand-in for the Industry Model's Autodesk.Map.IM.Data.VersionNumber: the version a data model
// update step brings the document to.
using System;

namespace Autodesk.Map.IM.Data
{
    public class VersionNumber : IComparable<VersionNumber>
    {
        public VersionNumber(int major, int minor, int build)
        {
            Major = major;
            Minor = minor;
            Build = build;
        }

        /// <summary>A version written as "1.00.00".</summary>
        public VersionNumber(string version)
            : this(System.Version.Parse(version).Major, System.Version.Parse(version).Minor, System.Math.Max(0, System.Version.Parse(version).Build))
        {
        }

        public int Major { get; }

        public int Minor { get; }

        public int Build { get; }

        /// <summary>The third number (the same as Build).</summary>
        public int SubVersion => Build;

        internal System.Version Version => new System.Version(Major, Minor, Build);

        public int CompareTo(VersionNumber other) => (Major, Minor, Build).CompareTo((other.Major, other.Minor, other.Build));

        public override string ToString() => $"{Major}.{Minor}.{Build}";

        public static bool operator >=(VersionNumber left, VersionNumber right) => left.CompareTo(right) >= 0;

        public static bool operator <=(VersionNumber left, VersionNumber right) => left.CompareTo(right) <= 0;

        public static implicit operator System.Version(VersionNumber version) => new System.Version(version.Major, version.Minor, version.Build);
    }
}
