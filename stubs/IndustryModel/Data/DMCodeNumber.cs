// Stand-in for the Industry Model's DMCodeNumber: the code of a data model (module), company, code
// and subcode, e.g. 2.9.2.
namespace Autodesk.Map.IM.Data
{
    public class DMCodeNumber
    {
        public DMCodeNumber(int company, int code, int subCode)
        {
            Company = company;
            Code = code;
            SubCode = subCode;
        }

        public int Company { get; }

        public int Code { get; }

        public int SubCode { get; }

        public override bool Equals(object obj) => obj is DMCodeNumber other && other.ToString() == ToString();

        public override int GetHashCode() => ToString().GetHashCode();

        public override string ToString() => $"{Company}.{Code}.{SubCode}";
    }
}
