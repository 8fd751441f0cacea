// Stand-in for the Industry Model's Autodesk.Map.IM.Update.DocumentStructureUpdatePlugIn: the base of
// every data model update plug-in; a plug-in is asked whether it goes with the other updates of a
// document (IsCompatible).
using System.Collections.Generic;

namespace Autodesk.Map.IM.Update
{
    public abstract class DocumentStructureUpdatePlugIn
    {
        /// <summary>Whether the update goes with the other updates of the document; the message says why not.</summary>
        public virtual bool IsCompatible(List<DocumentStructureUpdatePlugIn> updatePlugIns, out string errorMessage)
        {
            errorMessage = null;
            return true;
        }
    }
}
