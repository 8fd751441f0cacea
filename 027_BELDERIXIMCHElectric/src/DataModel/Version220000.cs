/*
 * Update step that changes nothing in the data model and only rejects a null helper.
 */
using System;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    static class Version220000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }
        }
    }
}
