// Stand-in for the Industry Model's VersionNumber: a data model version, compared part by part.
using System;

namespace Autodesk.Map.IM.Data
{

    public class VersionNumber : IComparable<VersionNumber>
    {
        public VersionNumber(int major, int minor, int revision)
        {
            Major = major;
            Minor = minor;
            Revision = revision;
        }

        public int Major { get; }
        public int Minor { get; }
        public int Revision { get; }

        public int CompareTo(VersionNumber other) =>
            Major != other.Major ? Major.CompareTo(other.Major) : Minor != other.Minor ? Minor.CompareTo(other.Minor) : Revision.CompareTo(other.Revision);

        public static bool operator >=(VersionNumber a, VersionNumber b) => a.CompareTo(b) >= 0;
        public static bool operator <=(VersionNumber a, VersionNumber b) => a.CompareTo(b) <= 0;
        public static bool operator >(VersionNumber a, VersionNumber b) => a.CompareTo(b) > 0;
        public static bool operator <(VersionNumber a, VersionNumber b) => a.CompareTo(b) < 0;

        public override string ToString() => $"{Major}.{Minor}.{Revision}";
    }
}
