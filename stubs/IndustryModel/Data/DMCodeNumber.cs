// Stand-in for the Industry Model's DMCodeNumber: the code of a data model (module), e.g. 2.9.2.
namespace Autodesk.Map.IM.Data
{
    public class DMCodeNumber
    {
        public DMCodeNumber(int major, int minor, int revision)
        {
            Major = major;
            Minor = minor;
            Revision = revision;
        }

        public int Major { get; }
        public int Minor { get; }
        public int Revision { get; }

        public override bool Equals(object obj) => obj is DMCodeNumber other && other.ToString() == ToString();

        public override int GetHashCode() => ToString().GetHashCode();

        public override string ToString() => $"{Major}.{Minor}.{Revision}";
    }
}
