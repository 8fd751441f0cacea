// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DMCodeNumber: the code that names a data
// model module.
namespace Autodesk.Map.IM.Update
{
    public class DMCodeNumber
    {
        public DMCodeNumber(int major, int minor, int build)
        {
            Major = major;
            Minor = minor;
            Build = build;
        }

        public int Major { get; }

        public int Minor { get; }

        public int Build { get; }

        public override string ToString() => $"{Major}.{Minor}.{Build}";
    }
}
