/*
 * SetVersion only rejects a null helper with an ArgumentNullException and otherwise changes
 * nothing in the data structure.
 */
using System;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using BELDERIX.LM.SG.Kantonskit.Properties;

namespace BELDERIX.LM.SG.Kantonskit.DataModel
{
    internal static class Version30005
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null) { throw new ArgumentNullException("updateHelper"); }
        }
    }
}
