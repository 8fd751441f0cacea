// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DMCodeNumber: the code of a data model
// (e.g. 84.17.40).
namespace Autodesk.Map.IM.Data
{
    public class DMCodeNumber
    {
        public DMCodeNumber(int major, int minor, int number)
        {
            Major = major;
            Minor = minor;
            Number = number;
        }

        /// <summary>The code written as "major.minor.number".</summary>
        public DMCodeNumber(string code)
        {
            var parts = code.Split('.');
            Major = int.Parse(parts[0]);
            Minor = int.Parse(parts[1]);
            Number = int.Parse(parts[2]);
        }

        public int Major { get; }

        public int Minor { get; }

        public int Number { get; }

        /// <summary>The parts under the names of the code's company, code and subcode.</summary>
        public int Company => Major;

        public int Code => Minor;

        public int SubCode => Number;

        public override bool Equals(object obj) => obj is DMCodeNumber other && other.ToString() == ToString();

        public override int GetHashCode() => ToString().GetHashCode();

        public override string ToString() => $"{Major}.{Minor}.{Number}";
    }
}
