// Stand-in for the Industry Model's Autodesk.Map.IM.Data.DMCodes: the data model codes installed in
// a document (its TB_DATAMODEL rows), as Document.DMCodes hands them out.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data
{
    public class DMCodes : IEnumerable<DMCode>
    {
        private readonly List<DMCode> codes;

        public DMCodes(IEnumerable<DMCode> codes)
        {
            this.codes = codes.ToList();
        }

        public IEnumerator<DMCode> GetEnumerator() => codes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>The place of the data model code among the document's codes, or -1.</summary>
        public int IndexOf(string dataModelCode) => codes.FindIndex(c => c.DataModelCode == dataModelCode);
    }
}
