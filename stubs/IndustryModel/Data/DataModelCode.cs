// Stand-in for the Industry Model's data model code entry of a document: a module's code with its installed version, a row of TB_DATAMODEL (COMPANY, CODE, SUBCODE, VERSION as "major.minor.revision").
namespace Autodesk.Map.IM.Data
{
    public class DataModelCode : DMCode
    {
        internal DataModelCode(DMCodeNumber code, VersionNumber versionNumber)
            : base(code.ToString())
        {
            Code = code;
            VersionNumber = versionNumber;
        }

        public DMCodeNumber Code { get; }

        public VersionNumber VersionNumber { get; }

        /// <summary>The document the entry was read from.</summary>
        internal TBConnection Connection { get; set; }
    }
}
