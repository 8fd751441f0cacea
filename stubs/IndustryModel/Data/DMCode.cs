// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DMCode: one data model code (module) of a
// document (the entries of TBConnection.DataModelCodes are DataModelCodes).
namespace Autodesk.Map.IM.Data
{
    public class DMCode
    {
        public DMCode(string dataModelCode)
        {
            DataModelCode = dataModelCode;
        }

        public DMCode(DMCodeNumber dataModelCode)
            : this(dataModelCode.ToString())
        {
        }

        /// <summary>The code as text, e.g. "84.17.40".</summary>
        public string DataModelCode { get; }

        /// <summary>The code as a number.</summary>
        public DMCodeNumber Code => new DMCodeNumber(DataModelCode);
    }
}
